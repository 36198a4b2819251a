/*
 * Extends ProjectTable with an optional check character. EnableMemory sets a one-slot-filled
 * header and the handlerMap flag. DisconnectForm computes a weighted sum of the EditorHelper
 * values for the characters that ExitAssistant produces. TestOptions appends the resulting
 * character to a fetched prefix plus firstOptions, but only when handlerMap is set and a character
 * is found.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class OptionsType : ProjectTable
    {
        public OptionsType()
        {
        }

        public OptionsType(string wrapperSet)
        {
            PrintDevice = wrapperSet;
        }

        protected override void EnableMemory()
        {
            // Base setup runs first, so the categorySet, reasonHeader and handlerMap values set
            // below replace any that the base assigned.
            base.EnableMemory();
            categorySet = DeploymentProvider.FindCondition(363606);
            int[] header = new int[FileStream.ProcessOutline(1314009)];
            header[FileStream.ProcessOutline(1314013)] = FileStream.ProcessOutline(1314017);
            reasonHeader = header;
            handlerMap = FileStream.ProcessOutline(1314021) != 0;
        }

        protected internal override char[] DisconnectForm()
        {
            int num = FileStream.ProcessOutline(1314025);
            int num2 = FileStream.ProcessOutline(1314029);
            string text = ExitAssistant(firstOptions);
            // The weight num2 grows by a fixed step at each visited character. The loop step may
            // skip characters.
            for (int num3 = FileStream.ProcessOutline(1314033); num3 < text.Length; num3 += FileStream.ProcessOutline(1314041))
            {
                // Every character ExitAssistant returns needs an entry in nameInstance.
                EditorHelper editorHelper = nameInstance[text[num3]];
                num += editorHelper.AllocateMenu * num2;
                num2 += FileStream.ProcessOutline(1314037);
            }

            // The remainder goes to OrderImage only when it passes the equality test. A null
            // return means no check character.
            num %= FileStream.ProcessOutline(1314045);
            if ((num == FileStream.ProcessOutline(1314049) ? 1 : 0) == FileStream.ProcessOutline(1314053))
            {
                char c = OrderImage(num);
                if (c > (uint) FileStream.ProcessOutline(1314057))
                {
                    char[] result = new char[FileStream.ProcessOutline(1314061)];
                    result[FileStream.ProcessOutline(1314065)] = c;
                    return result;
                }
            }

            return null;
        }

        protected override string RemoveDialog()
        {
            string text = base.RemoveDialog();
            text = text.Insert(FileStream.ProcessOutline(1314069), DeploymentProvider.FindCondition(351934));
            return text;
        }

        protected override string TestOptions()
        {
            char c = (char) FileStream.ProcessOutline(1314073);
            string text;
            // DisconnectForm is skipped when handlerMap is false, so c keeps its fetched default
            // and may then be left off.
            if (handlerMap)
            {
                char[] array = DisconnectForm();
                if (array != null)
                {
                    c = array[FileStream.ProcessOutline(1314077)];
                }
            }

            text = DeploymentProvider.FindCondition(364402) + firstOptions;
            if (c > (uint) FileStream.ProcessOutline(1314081))
            {
                text += c;
            }

            return text;
        }
    }
}
