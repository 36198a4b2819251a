/*
 * A signature dictionary that reserves room for its signature while writing itself. WriteNoCheck
 * sets Contents to text built from a zero byte array whose length comes from the signature's
 * FindConnection, and sets ByteRange to a fixed FileAttribute string. It then writes every entry,
 * noting stream positions: UpdateStream before the ByteRange value, and InsertActivator and
 * CleanAssistant before and after the Contents value. The dictionary constructor instead copies
 * another dictionary's entries and rebuilds Contents from its binary value, leaving no signature
 * object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.DigitalSignatures;
namespace GARSALIX.Components.PDF4NET.Win
{
	internal class XmlFileSerializer : PDFCosDictionaryContainer
	{
		private PDFBaseDigitalSignature messageSet;
		private long containerLength;
		private long namesLength;
		private long line;
		internal XmlFileSerializer(PDFBaseDigitalSignature lastTimer)
		{
			this.messageSet = lastTimer;
		}
		internal XmlFileSerializer(PDFCosDictionary lastTimer)
		{
			foreach (string current in lastTimer.Keys)
			{
				this[current] = lastTimer[current].PublishEditor();
			}
			PDFCosString pDFCosString = lastTimer[PDFNames.Contents] as PDFCosString;
			if (pDFCosString != null)
			{
				string text = DeploymentInfo.ConnectBuilder(pDFCosString.BinaryValue);
				this[PDFNames.Contents] = new ServerDesigner(text);
			}
		}
		internal long InsertActivator
		{
			get
			{
				return this.containerLength;
			}
			set
			{
				this.containerLength = value;
			}
		}
		internal long CleanAssistant
		{
			get
			{
				return this.namesLength;
			}
			set
			{
				this.namesLength = value;
			}
		}
		internal long UpdateStream
		{
			get
			{
				return this.line;
			}
			set
			{
				this.line = value;
			}
		}
		internal override void SelectActivity(ResourceInfo lastTimer, long reasonCount)
		{
			this.WriteNoCheck(lastTimer, reasonCount);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void WriteNoCheck(object saveContextObj, long objectNumber)
		{
			// Each call overwrites Contents and ByteRange with placeholders before anything is
			// written.
			int length = this.messageSet.FindConnection();
			ResourceInfo resourceInfo = saveContextObj as ResourceInfo;
			string text = DeploymentInfo.ConnectBuilder(new byte[length]);
			this[PDFNames.Contents] = new ServerDesigner(text);
			this[PDFNames.ByteRange] = new ServerDesigner(FileAttribute.DisablePackage(99473));
			// Records in ViewRegistry, under ListLine, the position where this object begins,
			// before any of it is written.
			resourceInfo.ViewRegistry[base.ListLine] = resourceInfo.ConnectForm.Position;
			BuilderType.ReduceStore(resourceInfo.ConnectForm, new long[]
			{
				base.ListLine
			});
			BuilderType.DisablePackage(resourceInfo.ConnectForm, FileAttribute.DisablePackage(563956));
			BuilderType.DisablePackage(resourceInfo.ConnectForm, FileAttribute.DisablePackage(30670));
			foreach (KeyValuePair<PDFCosName, PDFCosObject> current in base.AttachControl)
			{
				// Dictionary-valued entries are written as their ListLine number instead of
				// inline; every other value writes itself inline through SelectActivity.
				PDFCosDictionaryContainer pDFCosDictionaryContainer = current.Value as PDFCosDictionaryContainer;
				if (pDFCosDictionaryContainer != null)
				{
					BuilderType.DisablePackage(resourceInfo.ConnectForm, current.Key.Value + FileAttribute.DisablePackage(17324));
					BuilderType.ReduceStore(resourceInfo.ConnectForm, new long[]
					{
						pDFCosDictionaryContainer.ListLine
					});
					BuilderType.DisablePackage(resourceInfo.ConnectForm, FileAttribute.DisablePackage(563969));
				}
				else
				{
					BuilderType.DisablePackage(resourceInfo.ConnectForm, current.Key.Value + FileAttribute.DisablePackage(17324));
					if (current.Key.Equals(PDFNames.ByteRange))
					{
						this.line = resourceInfo.ConnectForm.Position;
					}
					if (current.Key.Equals(PDFNames.Contents))
					{
						this.containerLength = resourceInfo.ConnectForm.Position;
					}
					current.Value.SelectActivity(resourceInfo, objectNumber);
					// CleanAssistant minus InsertActivator is the length of the written Contents
					// value; positions 10 and 4010 mean 4000.
					if (current.Key.Equals(PDFNames.Contents))
					{
						this.namesLength = resourceInfo.ConnectForm.Position;
					}
				}
			}
			BuilderType.DisablePackage(resourceInfo.ConnectForm, FileAttribute.DisablePackage(563800));
			BuilderType.DisablePackage(resourceInfo.ConnectForm, FileAttribute.DisablePackage(563978));
		}
	}
}
