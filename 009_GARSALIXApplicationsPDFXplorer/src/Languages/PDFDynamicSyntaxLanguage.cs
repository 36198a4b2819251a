/*
 * Adds outlining to an Actipro dynamic syntax language. For each token the editor asks about,
 * GetTokenOutliningAction checks whether the token has a particular key and, if its text is one of
 * nine looked-up strings, sets the outlining action. SetOutliningNodeCollapsedText later picks the
 * placeholder shown when a node is folded. Both methods match keys and texts through the same
 * LineManager lookups, so the text that starts a node here is also what selects its collapsed
 * label.
 */
using System;
using ActiproSoftware.SyntaxEditor;
namespace GARSALIX.Applications.PDFXplorer.Languages
{
	public class PDFDynamicSyntaxLanguage : ActiproSoftware.SyntaxEditor.Addons.Dynamic.DynamicOutliningSyntaxLanguage
	{
		public PDFDynamicSyntaxLanguage()
		{
        }
		public PDFDynamicSyntaxLanguage(string key, bool secure) : base(key, secure)
		{
        }
		public override bool FormattingSupported
		{
			get
			{
				return QueueHelper.SearchFile(2671643) != 0;
			}
		}
		public override void FormatTextRange(ActiproSoftware.SyntaxEditor.Document document, TextRange textRange)
		{
		}
		/// <summary>
		/// Tests run top to bottom and the first equal text wins. A token with another key or text
		/// leaves tokenAction at whatever value the caller passed in, and outliningKey is never
		/// changed.
		/// </summary>
		public override void GetTokenOutliningAction(TokenStream tokenStream, ref string outliningKey, ref OutliningNodeAction tokenAction)
		{
			IToken token = tokenStream.Peek();
			string text;
			if(token.Key == LineManager.ExtractControl(670634))
			{
				text = tokenStream.Document.GetTokenText(token);
				if(text == LineManager.ExtractControl(351688))
					tokenAction = (OutliningNodeAction)QueueHelper.SearchFile(2671695);
				else if(text == LineManager.ExtractControl(351507))
					tokenAction = (OutliningNodeAction)QueueHelper.SearchFile(2671699);
				else if(text == LineManager.ExtractControl(423598))
					tokenAction = (OutliningNodeAction)QueueHelper.SearchFile(2671703);
				else if(text == LineManager.ExtractControl(417864))
					tokenAction = (OutliningNodeAction)QueueHelper.SearchFile(2671707);
				else if(text == LineManager.ExtractControl(423603))
					tokenAction = (OutliningNodeAction)QueueHelper.SearchFile(2671711);
				else if(text == LineManager.ExtractControl(423645))
					tokenAction = (OutliningNodeAction)QueueHelper.SearchFile(2671715);
				else if(text == LineManager.ExtractControl(423591))
					tokenAction = (OutliningNodeAction)QueueHelper.SearchFile(2671719);
				else if(text == LineManager.ExtractControl(423579))
					tokenAction = (OutliningNodeAction)QueueHelper.SearchFile(2671723);
				else if(text == LineManager.ExtractControl(423638))
					tokenAction = (OutliningNodeAction)QueueHelper.SearchFile(2671727);
			}
		}
		/// <summary>
		/// Locates the token at the node's start offset. A node opened by the other key always gets
		/// the same label. A node with the matching key gets a label for only five of the nine
		/// texts used above, so the rest keep their existing collapsed text.
		/// </summary>
		public override void SetOutliningNodeCollapsedText(OutliningNode node)
		{
			TokenCollection tokens = node.Document.Tokens;
			int index = tokens.IndexOf(node.StartOffset);

			string key = tokens[index].Key;
			if(key == LineManager.ExtractControl(674208))
			{
				node.CollapsedText = LineManager.ExtractControl(674247);
			}
			else if(key == LineManager.ExtractControl(670634))
			{
				string text = node.Document.GetTokenText(tokens[index]);
				if(text == LineManager.ExtractControl(351688))
					node.CollapsedText = LineManager.ExtractControl(674742);
				else if(text == LineManager.ExtractControl(423598))
					node.CollapsedText = LineManager.ExtractControl(674753);
				else if(text == LineManager.ExtractControl(423603))
					node.CollapsedText = LineManager.ExtractControl(674768);
				else if(text == LineManager.ExtractControl(423591))
					node.CollapsedText = LineManager.ExtractControl(674783);
				else if(text == LineManager.ExtractControl(423579))
					node.CollapsedText = LineManager.ExtractControl(674802);
			}
		}
	}
}
