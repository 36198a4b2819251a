/*
 * Holds two strings and a string array that the constructor sets and that can be changed later. It
 * also holds a DriveContext, which starts null and is set only through ExtractPciture.
 */
using System;
using N = GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class EmulatorEventArgs
	{
		private String cancelCache;
		private String messageLength;
		private String[] versionEnabled;
		private DriveContext optionsHeader;

		internal EmulatorEventArgs(String cancelCache, String messageLength, String[] versionEnabled)
		{
			this.cancelCache = cancelCache;
			this.messageLength = messageLength;
			this.versionEnabled = versionEnabled;
		}

		internal String FindMenu
		{
			get { return cancelCache; }
			set { cancelCache = value; }
		}

		internal String GenerateStub
		{
			get { return messageLength; }
			set { messageLength = value; }
		}

		internal String[] HideAssistant
		{
			get { return versionEnabled; }
			set { versionEnabled = value; }
		}

		internal DriveContext ExtractPciture
		{
			get { return optionsHeader; }
			set { optionsHeader = value; }
		}
	}
}
