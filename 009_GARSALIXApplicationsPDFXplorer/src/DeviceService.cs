/*
 * Turns an encoded outline into drawing calls. ExtractControl fetches the byte program for an
 * index from the WindowQueue, and SearchFile walks that program, passing each command and its
 * decoded operands to an OutlineStream. The outline is opened before decoding and closed after it.
 * A transform with two components divided by the queue's ReduceDrive is then applied, and the
 * finished result is added to the returned GroupManager.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class DeviceService
    {
        /// <summary>
        /// Source of the byte programs and of the ReduceDrive divisor.
        /// </summary>
        private WindowQueue keywordsID;

        internal DeviceService(WindowQueue keywordsID)
        {
            this.keywordsID = keywordsID;
        }

        /// <summary>
        /// An index that fails the lower-bound test returns the empty GroupManager. Otherwise, the
        /// fetched bytes must pass a null and length check before anything is drawn, and on failure
        /// the GroupManager also comes back empty.
        /// </summary>
        internal GroupManager ExtractControl(int keywordsID, OutlineStream windowAvailable)
        {
            GroupManager a = new GroupManager();
            if ((keywordsID < QueueHelper.SearchFile(1088645) ? 1 : 0) == QueueHelper.SearchFile(1088649))
            {
                return a;
            }

            byte[] b = this.keywordsID.AttachDirectory(keywordsID);
            if ((b == null ? QueueHelper.SearchFile(1088657) : ((uint)b.Length > (uint)QueueHelper.SearchFile(1088653) ? 1 : 0)) != 0)
            {
                // SortEmulator and BatchBuildToolbar bracket the decoding, so every command from
                // SearchFile lands inside one open outline.
                windowAvailable.SortEmulator();
                this.SearchFile(b, windowAvailable);
                windowAvailable.BatchBuildToolbar();

                // The first and fourth components are divided by ReduceDrive, and the rest are
                // fixed looked-up values. The transform is applied only after the outline is
                // closed.
                StoreScope x = new StoreScope(
                    QueueHelper.ToggleAssistant(1088661) / this.keywordsID.ReduceDrive,
                    QueueHelper.ToggleAssistant(1088669),
                    QueueHelper.ToggleAssistant(1088677),
                    QueueHelper.ToggleAssistant(1088685) / this.keywordsID.ReduceDrive,
                    QueueHelper.ToggleAssistant(1088693),
                    QueueHelper.ToggleAssistant(1088701));
                windowAvailable.GenerateView(x);

                a.ExtractControl.Add(windowAvailable.ExitDevice());
            }
            return a;
        }

        /// <summary>
        /// Reads one opcode byte at a time. Each operand is two bytes combined as first times a
        /// factor plus second, then cast to short, so a sum above 32767 wraps negative before it
        /// becomes a double. After each command, the cursor advances by a looked-up step for that
        /// opcode.
        /// </summary>
        private void SearchFile(byte[] keywordsID, OutlineStream windowAvailable)
        {
            int a = QueueHelper.SearchFile(1088709);
            while (a < keywordsID.Length)
            {
                byte b = keywordsID[a];
                // Opcodes at or below a threshold split further: one carries six operands for
                // SearchLine, and one carries none and calls OpenOutline.
                if (b <= QueueHelper.SearchFile(1088713))
                {
                    if (b == QueueHelper.SearchFile(1088717))
                    {
                        double y = (short) (keywordsID[a + QueueHelper.SearchFile(1088789)]*QueueHelper.SearchFile(1088793) + keywordsID[a + QueueHelper.SearchFile(1088797)]);
                        double @as = (short) (keywordsID[a + QueueHelper.SearchFile(1088801)]*QueueHelper.SearchFile(1088805) + keywordsID[a + QueueHelper.SearchFile(1088809)]);
                        double bm = (short) (keywordsID[a + QueueHelper.SearchFile(1088813)]*QueueHelper.SearchFile(1088817) + keywordsID[a + QueueHelper.SearchFile(1088821)]);
                        double bn = (short) (keywordsID[a + QueueHelper.SearchFile(1088825)]*QueueHelper.SearchFile(1088829) + keywordsID[a + QueueHelper.SearchFile(1088833)]);
                        double bo = (short) (keywordsID[a + QueueHelper.SearchFile(1088837)]*QueueHelper.SearchFile(1088841) + keywordsID[a + QueueHelper.SearchFile(1088845)]);
                        double bp = (short) (keywordsID[a + QueueHelper.SearchFile(1088849)]*QueueHelper.SearchFile(1088853) + keywordsID[a + QueueHelper.SearchFile(1088857)]);
                        windowAvailable.SearchLine(y, @as, bm, bn, bo, bp);
                        a += QueueHelper.SearchFile(1088861);
                    }
                    else if (b == QueueHelper.SearchFile(1088721))
                    {
                        windowAvailable.OpenOutline();
                        a += QueueHelper.SearchFile(1088865);
                    }
                }
                else if (b == QueueHelper.SearchFile(1088725))
                {
                    double m = (short) (keywordsID[a + QueueHelper.SearchFile(1088761)]*QueueHelper.SearchFile(1088765) + keywordsID[a + QueueHelper.SearchFile(1088769)]);
                    double x = (short) (keywordsID[a + QueueHelper.SearchFile(1088773)]*QueueHelper.SearchFile(1088777) + keywordsID[a + QueueHelper.SearchFile(1088781)]);
                    windowAvailable.AllocateNode(m, x);
                    a += QueueHelper.SearchFile(1088785);
                }
                else if (b == QueueHelper.SearchFile(1088729))
                {
                    double b1 = (short) (keywordsID[a + QueueHelper.SearchFile(1088733)]*QueueHelper.SearchFile(1088737) + keywordsID[a + QueueHelper.SearchFile(1088741)]);
                    double e = (short) (keywordsID[a + QueueHelper.SearchFile(1088745)]*QueueHelper.SearchFile(1088749) + keywordsID[a + QueueHelper.SearchFile(1088753)]);
                    windowAvailable.SaveComponent(b1, e);
                    a += QueueHelper.SearchFile(1088757);
                }
            }
        }
    }
}
