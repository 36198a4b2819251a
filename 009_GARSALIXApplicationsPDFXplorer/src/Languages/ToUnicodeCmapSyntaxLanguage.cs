/*
 * Applies the same outlining scheme as PDFDynamicSyntaxLanguage with its own texts: the same token
 * key decides which tokens are examined, eight looked-up texts select an outlining action, and
 * folded nodes get a placeholder chosen from the token at their start.
 */
using System;
using ActiproSoftware.SyntaxEditor;
namespace GARSALIX.Applications.PDFXplorer.Languages
{
	public class ToUnicodeCmapSyntaxLanguage : ActiproSoftware.SyntaxEditor.Addons.Dynamic.DynamicOutliningSyntaxLanguage
	{
		public ToUnicodeCmapSyntaxLanguage()
		{
        }
		public ToUnicodeCmapSyntaxLanguage(string key, bool secure) : base(key, secure)
		{
        }
		public override bool FormattingSupported
		{
			get
			{
				return QueueHelper.SearchFile(2671547) != 0;
			}
		}
		public override void FormatTextRange(ActiproSoftware.SyntaxEditor.Document document, TextRange textRange)
		{
		}
		/// <summary>
		/// The first matching text wins; unmatched tokens leave tokenAction as passed in, and
		/// outliningKey stays untouched.
		/// </summary>
		public override void GetTokenOutliningAction(TokenStream tokenStream, ref string outliningKey, ref OutliningNodeAction tokenAction)
		{
			IToken token = tokenStream.Peek();
			string text;
			if(token.Key == LineManager.ExtractControl(670634))
			{
				text = tokenStream.Document.GetTokenText(token);
				if(text == LineManager.ExtractControl(625277))
					tokenAction = (OutliningNodeAction)QueueHelper.SearchFile(2671595);
				else if(text == LineManager.ExtractControl(625321))
					tokenAction = (OutliningNodeAction)QueueHelper.SearchFile(2671599);
				else if(text == LineManager.ExtractControl(621447))
					tokenAction = (OutliningNodeAction)QueueHelper.SearchFile(2671603);
				else if(text == LineManager.ExtractControl(621495))
					tokenAction = (OutliningNodeAction)QueueHelper.SearchFile(2671607);
				else if(text == LineManager.ExtractControl(625254))
					tokenAction = (OutliningNodeAction)QueueHelper.SearchFile(2671611);
				else if(text == LineManager.ExtractControl(625302))
					tokenAction = (OutliningNodeAction)QueueHelper.SearchFile(2671615);
				else if(text == LineManager.ExtractControl(621348))
					tokenAction = (OutliningNodeAction)QueueHelper.SearchFile(2671619);
				else if(text == LineManager.ExtractControl(621387))
					tokenAction = (OutliningNodeAction)QueueHelper.SearchFile(2671623);
			}
		}
		/// <summary>
		/// Shares the other key and its label with PDFDynamicSyntaxLanguage. Among the matching-key
		/// texts, only four of the eight that set actions above receive a label; the others keep
		/// their existing collapsed text.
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
				if(text == LineManager.ExtractControl(625277))
					node.CollapsedText = LineManager.ExtractControl(674262);
				else if(text == LineManager.ExtractControl(621447))
					node.CollapsedText = LineManager.ExtractControl(674313);
				else if(text == LineManager.ExtractControl(625254))
					node.CollapsedText = LineManager.ExtractControl(674368);
				else if(text == LineManager.ExtractControl(621348))
					node.CollapsedText = LineManager.ExtractControl(674415);
			}
		}
	}
}
