/*
 * Groups five settings objects for an editor. The constructor fills three with defaults built from
 * AspectSettings values, while OptionsManager and AssistantInfo start null. The three defaulted
 * properties reject null with ArgumentNullException, so once built they always hold an object. The
 * other two accept null freely.
 */
using System;
using System.Resources;

namespace GARSALIX.Applications.PDFXplorer
{
    public class MenuItemEditor
    {
        private StubSettings nextValues;
        private ImageConverter keywordsToken;
        private ToolboxConverter addressPosition;
        private OptionsManager outputCache;
        private AssistantInfo parentValues;

        public MenuItemEditor()
        {
            // A ContextQueue serves as the StubSettings value. Its first argument is an
            // AspectSettings integer cast to BookmarkFactory.
            this.nextValues = new ContextQueue( ( BookmarkFactory )AspectSettings.DisposeTreeNode( 48265 ), AspectSettings.AllocateQueue( 48269 ) );
            // The ImageConverter wraps a fresh LineTree, passed as a ReferenceTable.
            this.keywordsToken = new ImageConverter( ( ReferenceTable )new LineTree() );
            this.addressPosition = new ToolboxConverter( AspectSettings.AllocateQueue( 48277 ), AspectSettings.AllocateQueue( 48285 ) );
        }

        public StubSettings AllocateQueue {
            get {
                return nextValues;
            }
            set {
                if(value == null) {
                    // The check runs before assignment, so a rejected null leaves the previous
                    // value in place.
                    throw new ArgumentNullException(TextFileSerializer.ShowBuilder(340784));
                }
                this.nextValues = value;
            }
        }

        public ImageConverter GenerateOutline {
            get {
                return keywordsToken;
            }
            set {
                if(value == null) {
                    throw new ArgumentNullException(TextFileSerializer.ShowBuilder(340793));
                }
                this.keywordsToken = value;
            }
        }

        public ToolboxConverter PublishPciture {
            get {
                return addressPosition;
            }
            set {
                if(value == null) {
                    throw new ArgumentNullException(TextFileSerializer.ShowBuilder(340804));
                }
                this.addressPosition = value;
            }
        }


        public OptionsManager UnregisterPage {
            get {
                return this.outputCache;
            }
            set {
                this.outputCache = value;
            }
        }

        public AssistantInfo LoadMenu {
            get {
                return this.parentValues;
            }
            set {
                this.parentValues = value;
            }
        }
    }
}
