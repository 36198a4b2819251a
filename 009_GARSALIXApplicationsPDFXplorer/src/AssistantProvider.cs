/*
 * Keeps a collection of AspectService wrappers in step with the UncheckDevice record list of the
 * owning ComponentStack's DeployEditor. The constructor wraps every existing record through
 * AspectService.CopyProcess. The overridden insert, remove and clear then apply each change to
 * both lists at the same index.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GARSALIX.Applications.PDFXplorer {

    public class AssistantProvider : Collection<AspectService> {

        private ComponentStack keywordsID;

        /// <summary>
        /// 初始化 AssistantProvider 類的新實例。
        /// </summary>
        internal AssistantProvider(ComponentStack keywordsID) {

            this.keywordsID = keywordsID;

            for (int i = QueueHelper.SearchFile(59733); i < keywordsID.DeployEditor.UncheckDevice.Count; i += QueueHelper.SearchFile(59737)) {
                // Calling base.InsertItem skips the override, so the records already in
                // UncheckDevice are not inserted a second time.
                base.InsertItem(i, AspectService.CopyProcess(keywordsID, keywordsID.DeployEditor.UncheckDevice[i]));
            }
        }

        /// <summary>
        /// 在集合中的指定索引位置插入項。
        /// </summary>
        /// <param name="index">要插入項的索引。</param>
        /// <param name="item">要插入的項。</param>
        protected override void InsertItem(int index, AspectService item) {

            if (item == null) {
                throw new ArgumentNullException(LineManager.ExtractControl(341388));
            }

            // Inserts reach the backing records too, as removals and clears do.
            keywordsID.DeployEditor.UncheckDevice.Insert(index, item.ExitDevice);
            base.InsertItem(index, item);
        }

        /// <summary>
        /// 移除指定索引位置的項目。
        /// </summary>
        /// <param name="index">要移除之項的索引。</param>
        protected override void RemoveItem(int index) {

            // Removing by the same index keeps both lists aligned only while every change goes
            // through this collection.
            base.RemoveItem(index);

            keywordsID.DeployEditor.UncheckDevice.RemoveAt(index);
        }

        /// <summary>
        /// 移除集合的所有項目。
        /// </summary>
        protected override void ClearItems() {

            base.ClearItems();

            keywordsID.DeployEditor.UncheckDevice.Clear();
        }

        public void ExtractControl(System.Collections.Generic.IEnumerable<ComponentStack> keywordsID) {
        }
    }
}
