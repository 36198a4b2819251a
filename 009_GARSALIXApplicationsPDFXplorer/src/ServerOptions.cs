/*
 * Writes a stream of operands and text tokens to one output sink, which it reaches through a
 * wrapped DirectoryStream. Most methods pack numeric arguments into a double array and write it
 * with PaneSerializer.RebuildToolbar, then write a fixed text token with
 * PaneSerializer.SearchFile, so each such call appends its operands followed by a single token.
 * Other methods build a prefix string before the token: they pass an argument to a helper on the
 * stream's IncreaseXmlFile member, or let structured objects write themselves through a
 * MethodStream over the same sink. The wrapped stream is the only state, and this class buffers
 * nothing, so output order is exactly call order and callers must call in the sequence the
 * consumer expects.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer {
	public class ServerOptions {

		/// <summary>
		/// The only state. Every write goes to keywordsID.OpenNetwork.UnregisterActivator, and that
		/// chain is read again on each call rather than cached, so the output goes to whatever the
		/// chain returns at the time of the call.
		/// </summary>
		private DirectoryStream keywordsID;

		/// <summary>
		/// Rejects null here so that no later method has to check the field before dereferencing
		/// it. The exception's parameter name comes from LineManager.ExtractControl.
		/// </summary>
		public ServerOptions(DirectoryStream keywordsID) {
			if (keywordsID == null) { throw new ArgumentNullException(LineManager.ExtractControl(367058)); }
			this.keywordsID = keywordsID;
		}

		/// <summary>
		/// Writes one raw byte directly with WriteByte and bypasses PaneSerializer, so no token or
		/// separator goes with it.
		/// </summary>
		public void ExtractControl(byte keywordsID) {
			this.keywordsID.OpenNetwork.UnregisterActivator.WriteByte(keywordsID);
		}

		/// <summary>
		/// The null check comes before Length is read. The call is then forwarded to the
		/// three-argument overload with a start offset looked up from QueueHelper and a count equal
		/// to the full array length.
		/// </summary>
		public void SearchFile(byte[] keywordsID) {
			if (keywordsID == null) { throw new ArgumentNullException(LineManager.ExtractControl(366396)); }
			SearchFile(keywordsID, QueueHelper.SearchFile(1272513), keywordsID.Length);
		}

		/// <summary>
		/// Hands the sink to the ConfigTable so that the table writes itself through
		/// PublishSolution. The argument is not checked, so a null table throws
		/// NullReferenceException on this call.
		/// </summary>
		public void RebuildToolbar(ConfigTable keywordsID) {
			keywordsID.PublishSolution(this.keywordsID.OpenNetwork.UnregisterActivator);
		}

		/// <summary>
		/// Delegates entirely to the wrapped DirectoryStream and writes nothing itself.
		/// </summary>
		public void ToggleDialog() {
			this.keywordsID.BuildFile();
		}

		/// <summary>
		/// Forwards to DeleteEditor on the wrapped stream's IncreaseXmlFile member and writes
		/// nothing itself.
		/// </summary>
		public void ToggleAssistant() {
			this.keywordsID.IncreaseXmlFile.DeleteEditor();
		}

		/// <summary>
		/// Forwards to CopyProcess on the wrapped stream's IncreaseXmlFile member and writes
		/// nothing itself.
		/// </summary>
		public void BuildFile() {
			this.keywordsID.IncreaseXmlFile.CopyProcess();
		}

		/// <summary>
		/// Writes a raw slice: windowAvailable is the start index and firstCategory the count, both
		/// passed to Write unchanged. Any range checking happens inside StreamBuffer.Write, not
		/// here.
		/// </summary>
		public void SearchFile(byte[] keywordsID, int windowAvailable, int firstCategory) {
			this.keywordsID.OpenNetwork.UnregisterActivator.Write(keywordsID, windowAvailable, firstCategory);
		}

		/// <summary>
		/// Chooses between two tokens by the argument's integer value. Any value other than the
		/// looked-up one writes the first token, and the matching value writes the second. No
		/// operand is written.
		/// </summary>
		public void DeleteDomain(TextFileInfo keywordsID) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			PaneSerializer.SearchFile(output, (int)keywordsID != QueueHelper.SearchFile(1272517) ? LineManager.ExtractControl(366409) : LineManager.ExtractControl(366416));
		}

		/// <summary>
		/// Makes the same two-way token choice as DeleteDomain, using its own lookup key and its
		/// own pair of tokens.
		/// </summary>
		public void DeployEditor(TextFileInfo keywordsID) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			PaneSerializer.SearchFile(output, (int)keywordsID != QueueHelper.SearchFile(1272521) ? LineManager.ExtractControl(366421) : LineManager.ExtractControl(366428));
		}

		/// <summary>
		/// Writes two objects and then a token. Both null checks run before anything else, so a
		/// null argument throws before any output reaches the sink.
		/// </summary>
		public void LoadOutline(GroupEditor keywordsID, PdfObject windowAvailable) {
			if (keywordsID == null) { throw new ArgumentNullException(LineManager.ExtractControl(366433)); }
			if (windowAvailable == null) { throw new ArgumentNullException(LineManager.ExtractControl(366440)); }
			// The Kind test is a nested conditional. If Kind equals the first looked-up value, the
			// outcome is whether a second looked-up value is non-zero. Otherwise the outcome is
			// whether (Kind equals a third value, expressed as 1 or 0) equals a fourth. A true
			// outcome throws ArgumentOutOfRangeException before any output is written.
			if ((int)windowAvailable.Kind == QueueHelper.SearchFile(1272525) ? QueueHelper.SearchFile(1272537) != 0 : ((int)windowAvailable.Kind == QueueHelper.SearchFile(1272529) ? 1 : 0) == QueueHelper.SearchFile(1272533)) { throw new ArgumentOutOfRangeException(LineManager.ExtractControl(366440), LineManager.ExtractControl(366461)); }
			// One MethodStream wraps the sink, and both objects serialize through it in turn. Its
			// constructor settings come from lookups, and the bool argument comes from comparing a
			// lookup with zero.
			MethodStream firstCategory = new MethodStream(QueueHelper.SearchFile(1272541), this.keywordsID.OpenNetwork.UnregisterActivator, new NodeType(), QueueHelper.SearchFile(1272545) != 0);
			// The GroupEditor is written first and the PdfObject second, each with its own
			// looked-up argument. The closing token follows only after both have been written.
			keywordsID.WriteTo(firstCategory, QueueHelper.SearchFile(1272549));
			windowAvailable.WriteTo(firstCategory, QueueHelper.SearchFile(1272553));
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366574));
		}

		/// <summary>
		/// Writes a single token with no operands through PaneSerializer.SearchFile; the other
		/// parameterless token methods below follow this same shape.
		/// </summary>
		public void ToggleBitmap() {
			PaneSerializer.SearchFile(keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366585));
		}

		/// <summary>
		/// The null check runs before EditPage is read. The string is passed through
		/// ToolboxSettings.ToggleAssistant with a flag derived from a lookup, and the result is
		/// joined directly to the token with no separator inserted between them.
		/// </summary>
		public void IncreaseXmlFile(GroupEditor keywordsID) {
			if (keywordsID == null) { throw new ArgumentNullException(LineManager.ExtractControl(366433)); }
			string windowAvailable = keywordsID.EditPage;
			windowAvailable = ToolboxSettings.ToggleAssistant(windowAvailable, QueueHelper.SearchFile(1272557) != 0);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, windowAvailable + LineManager.ExtractControl(366592));
		}

		/// <summary>
		/// Writes a single token with no operands.
		/// </summary>
		public void OpenNetwork() {
			PaneSerializer.SearchFile(keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366603));
		}

		/// <summary>
		/// Writes a single token with no operands.
		/// </summary>
		public void ListActivity() {
			PaneSerializer.SearchFile(keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366610));
		}

		/// <summary>
		/// Packs six operands into an array whose length and slot indices all come from QueueHelper
		/// lookups. The length lookup must exceed every index lookup, or an assignment throws
		/// IndexOutOfRangeException. Any slot not assigned stays 0.0. The whole array is written in
		/// one RebuildToolbar call, and the token follows.
		/// </summary>
		public void AttachView(double keywordsID, double windowAvailable, double firstCategory, double lastHandler, double previousLock, double uriSet) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			double[] values = new double[QueueHelper.SearchFile(1272561)];
			values[QueueHelper.SearchFile(1272565)] = keywordsID;
			values[QueueHelper.SearchFile(1272569)] = windowAvailable;
			values[QueueHelper.SearchFile(1272573)] = firstCategory;
			values[QueueHelper.SearchFile(1272577)] = lastHandler;
			values[QueueHelper.SearchFile(1272581)] = previousLock;
			values[QueueHelper.SearchFile(1272585)] = uriSet;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366617));
		}

		/// <summary>
		/// Has the same six-operand shape as AttachView, with its own lookup keys and its own
		/// closing token.
		/// </summary>
		public void ExitProject(double keywordsID, double windowAvailable, double firstCategory, double lastHandler, double previousLock, double uriSet) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			double[] values = new double[QueueHelper.SearchFile(1272589)];
			values[QueueHelper.SearchFile(1272593)] = keywordsID;
			values[QueueHelper.SearchFile(1272597)] = windowAvailable;
			values[QueueHelper.SearchFile(1272601)] = firstCategory;
			values[QueueHelper.SearchFile(1272605)] = lastHandler;
			values[QueueHelper.SearchFile(1272609)] = previousLock;
			values[QueueHelper.SearchFile(1272613)] = uriSet;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366622));
		}

		/// <summary>
		/// The null check runs before JoinEmulator turns the argument into the prefix string. The
		/// prefix and the token are concatenated with nothing between them.
		/// </summary>
		public void CheckBookmark(BitmapInvoker keywordsID) {
			if (keywordsID == null) { throw new ArgumentNullException(LineManager.ExtractControl(366629)); }
			string windowAvailable = this.keywordsID.IncreaseXmlFile.JoinEmulator(keywordsID);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, windowAvailable + LineManager.ExtractControl(366650));
		}

		/// <summary>
		/// Works like CheckBookmark, including the same null-check message, and differs only in the
		/// token it appends.
		/// </summary>
		public void ResolvePane(BitmapInvoker keywordsID) {
			if (keywordsID == null) { throw new ArgumentNullException(LineManager.ExtractControl(366629)); }
			string windowAvailable = this.keywordsID.IncreaseXmlFile.JoinEmulator(keywordsID);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, windowAvailable + LineManager.ExtractControl(366659));
		}

		/// <summary>
		/// Writes a leading token, then the array if the guard allows it, then a middle token, then
		/// the single operand, and finally a closing token. The three tokens are always written,
		/// whatever the array holds.
		/// </summary>
		public void OpenOutline(double keywordsID, double[] windowAvailable) {
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(347636));
			// For a null array the outcome depends only on whether a lookup is non-zero. Otherwise
			// the array is written when its length, compared as unsigned, is greater than a
			// looked-up value. A negative lookup becomes a very large unsigned number, and then no
			// array passes.
			if (windowAvailable == null ? QueueHelper.SearchFile(1272621) != 0 : (uint)windowAvailable.Length > (uint)QueueHelper.SearchFile(1272617)) {
				PaneSerializer.RebuildToolbar(this.keywordsID.OpenNetwork.UnregisterActivator, windowAvailable);
			}
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366668));
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			// The scalar operand goes into its own array after the middle token, so it is written
			// as a separate operand group rather than appended to the optional array.
			double[] values = new double[QueueHelper.SearchFile(1272625)];
			values[QueueHelper.SearchFile(1272629)] = keywordsID;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366671));
		}

		/// <summary>
		/// Reads BatchBuildToolbar from the argument and converts it through AttachProcess into the
		/// prefix. There is no null check, so a null argument throws NullReferenceException on the
		/// property read.
		/// </summary>
		public void JoinStub(QueueService keywordsID) {
			string windowAvailable = this.keywordsID.IncreaseXmlFile.AttachProcess(keywordsID.BatchBuildToolbar);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, windowAvailable + LineManager.ExtractControl(366676));
		}

		/// <summary>
		/// Works like JoinStub but reads HideNode. It appends the same token, so both methods
		/// produce output of the same shape.
		/// </summary>
		public void FormatTextFile(RegistryType keywordsID) {
			string windowAvailable = this.keywordsID.IncreaseXmlFile.AttachProcess(keywordsID.HideNode);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, windowAvailable + LineManager.ExtractControl(366676));
		}

		/// <summary>
		/// Mirrors LoadOutline: the same null checks, the same nested Kind test and the same write
		/// order, with its own lookup keys and closing token.
		/// </summary>
		public void DisableOutline(GroupEditor keywordsID, PdfObject windowAvailable) {
			if (keywordsID == null) { throw new ArgumentNullException(LineManager.ExtractControl(366433)); }
			if (windowAvailable == null) { throw new ArgumentNullException(LineManager.ExtractControl(366440)); }
			if ((int)windowAvailable.Kind == QueueHelper.SearchFile(1272633) ? QueueHelper.SearchFile(1272645) != 0 : ((int)windowAvailable.Kind == QueueHelper.SearchFile(1272637) ? 1 : 0) == QueueHelper.SearchFile(1272641)) { throw new ArgumentOutOfRangeException(LineManager.ExtractControl(366440), LineManager.ExtractControl(366461)); }
			MethodStream firstCategory = new MethodStream(QueueHelper.SearchFile(1272649), this.keywordsID.OpenNetwork.UnregisterActivator, new NodeType(), QueueHelper.SearchFile(1272653) != 0);
			keywordsID.WriteTo(firstCategory, QueueHelper.SearchFile(1272657));
			windowAvailable.WriteTo(firstCategory, QueueHelper.SearchFile(1272661));
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366685));
		}

		/// <summary>
		/// Writes a single token with no operands.
		/// </summary>
		public void SortEmulator() {
			PaneSerializer.SearchFile(keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366694));
		}

		/// <summary>
		/// Writes a single token with no operands.
		/// </summary>
		public void PublishReference() {
			PaneSerializer.SearchFile(keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366701));
		}

		/// <summary>
		/// Writes a single token with no operands.
		/// </summary>
		public void BatchBuildToolbar() {
			PaneSerializer.SearchFile(keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366710));
		}

		/// <summary>
		/// Writes a single token with no operands.
		/// </summary>
		public void BuildDevice() {
			PaneSerializer.SearchFile(keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366717));
		}

		/// <summary>
		/// Makes the same two-way token choice as DeleteDomain, using its own key and tokens.
		/// </summary>
		public void IncreaseForm(TextFileInfo keywordsID) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			PaneSerializer.SearchFile(output, (int)keywordsID != QueueHelper.SearchFile(1272665) ? LineManager.ExtractControl(366724) : LineManager.ExtractControl(366731));
		}

		/// <summary>
		/// Replaces an out-of-range input before packing it. A value below a looked-up lower bound
		/// becomes one looked-up value, a value above a looked-up upper bound becomes another, and
		/// an in-range value passes unchanged. The replacement values come from keys different from
		/// the bounds' keys. NaN fails both comparisons and is written as NaN.
		/// </summary>
		public void SaveComponent(double keywordsID) {
			keywordsID = keywordsID < QueueHelper.ToggleAssistant(1272669) ? QueueHelper.ToggleAssistant(1272693) : (keywordsID > QueueHelper.ToggleAssistant(1272677) ? QueueHelper.ToggleAssistant(1272685) : keywordsID);
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			double[] values = new double[QueueHelper.SearchFile(1272701)];
			values[QueueHelper.SearchFile(1272705)] = keywordsID;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366736));
		}

		/// <summary>
		/// Applies the same below/above replacement as SaveComponent, with its own keys and its own
		/// token.
		/// </summary>
		public void NavigateAssembly(double keywordsID) {
			keywordsID = keywordsID < QueueHelper.ToggleAssistant(1272709) ? QueueHelper.ToggleAssistant(1272733) : (keywordsID > QueueHelper.ToggleAssistant(1272717) ? QueueHelper.ToggleAssistant(1272725) : keywordsID);
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			double[] values = new double[QueueHelper.SearchFile(1272741)];
			values[QueueHelper.SearchFile(1272745)] = keywordsID;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366741));
		}

		/// <summary>
		/// AllocateView on IncreaseXmlFile converts the argument into the prefix. There is no null
		/// check here, so how a null argument is handled depends on that helper.
		/// </summary>
		public void UncheckTextFile(ActionAttribute keywordsID) {
			string windowAvailable = this.keywordsID.IncreaseXmlFile.AllocateView(keywordsID);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, windowAvailable + LineManager.ExtractControl(366746));
		}

		/// <summary>
		/// Writes a single token with no operands.
		/// </summary>
		public void AllocateNode() {
			PaneSerializer.SearchFile(keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366755));
		}

		/// <summary>
		/// Applies the same range replacement as SaveComponent before writing the single operand,
		/// with separate keys.
		/// </summary>
		public void EnableWindow(double keywordsID) {
			keywordsID = keywordsID < QueueHelper.ToggleAssistant(1272749) ? QueueHelper.ToggleAssistant(1272773) : (keywordsID > QueueHelper.ToggleAssistant(1272757) ? QueueHelper.ToggleAssistant(1272765) : keywordsID);
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			double[] values = new double[QueueHelper.SearchFile(1272781)];
			values[QueueHelper.SearchFile(1272785)] = keywordsID;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366760));
		}

		/// <summary>
		/// Writes a single token with no operands.
		/// </summary>
		public void SearchLine() {
			PaneSerializer.SearchFile(keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366765));
		}

		/// <summary>
		/// Casts the enum to int and stores it in a double slot, so the member's underlying numeric
		/// value is written as an ordinary operand.
		/// </summary>
		public void SelectResource(NetworkSerializer keywordsID) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			double[] values = new double[QueueHelper.SearchFile(1272789)];
			values[QueueHelper.SearchFile(1272793)] = (int) keywordsID;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366772));
		}

		/// <summary>
		/// Works like SelectResource for a ServerDesigner value: the value is cast to int and
		/// written as a single operand.
		/// </summary>
		public void GenerateRegistry(ServerDesigner keywordsID) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			double[] values = new double[QueueHelper.SearchFile(1272797)];
			values[QueueHelper.SearchFile(1272801)] = (int) keywordsID;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366777));
		}

		/// <summary>
		/// Writes four operands in parameter order, using looked-up slot indices, then the token.
		/// </summary>
		public void DisconnectBitmap(double keywordsID, double windowAvailable, double firstCategory, double lastHandler) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			double[] values = new double[QueueHelper.SearchFile(1272805)];
			values[QueueHelper.SearchFile(1272809)] = keywordsID;
			values[QueueHelper.SearchFile(1272813)] = windowAvailable;
			values[QueueHelper.SearchFile(1272817)] = firstCategory;
			values[QueueHelper.SearchFile(1272821)] = lastHandler;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366782));
		}

		/// <summary>
		/// Has the same four-operand shape as DisconnectBitmap, with its own keys and its own
		/// token.
		/// </summary>
		public void CheckDialog(double keywordsID, double windowAvailable, double firstCategory, double lastHandler) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			double[] values = new double[QueueHelper.SearchFile(1272825)];
			values[QueueHelper.SearchFile(1272829)] = keywordsID;
			values[QueueHelper.SearchFile(1272833)] = windowAvailable;
			values[QueueHelper.SearchFile(1272837)] = firstCategory;
			values[QueueHelper.SearchFile(1272841)] = lastHandler;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366787));
		}

		/// <summary>
		/// Writes two operands in parameter order, using looked-up slot indices, then the token.
		/// </summary>
		public void ExitDevice(double keywordsID, double windowAvailable) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			double[] values = new double[QueueHelper.SearchFile(1272845)];
			values[QueueHelper.SearchFile(1272849)] = keywordsID;
			values[QueueHelper.SearchFile(1272853)] = windowAvailable;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366792));
		}

		/// <summary>
		/// Has the same two-operand shape as ExitDevice, with its own keys and its own token.
		/// </summary>
		public void DeleteEditor(double keywordsID, double windowAvailable) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			double[] values = new double[QueueHelper.SearchFile(1272857)];
			values[QueueHelper.SearchFile(1272861)] = keywordsID;
			values[QueueHelper.SearchFile(1272865)] = windowAvailable;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366797));
		}

		/// <summary>
		/// Writes a single operand packed into a one-slot group, then the token.
		/// </summary>
		public void CopyProcess(double keywordsID) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			double[] values = new double[QueueHelper.SearchFile(1272869)];
			values[QueueHelper.SearchFile(1272873)] = keywordsID;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366802));
		}

		/// <summary>
		/// Converts EditPage the same way IncreaseXmlFile(GroupEditor) does, with its own flag key
		/// and its own appended token.
		/// </summary>
		public void DisableAddin(GroupEditor keywordsID) {
			if (keywordsID == null) { throw new ArgumentNullException(LineManager.ExtractControl(366433)); }
			string windowAvailable = keywordsID.EditPage;
			windowAvailable = ToolboxSettings.ToggleAssistant(windowAvailable, QueueHelper.SearchFile(1272877) != 0);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, windowAvailable + LineManager.ExtractControl(366807));
		}

		/// <summary>
		/// Writes a single token with no operands.
		/// </summary>
		public void UncheckDevice() {
			PaneSerializer.SearchFile(keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366816));
		}

		/// <summary>
		/// Writes a single token with no operands.
		/// </summary>
		public void ToggleMenu() {
			PaneSerializer.SearchFile(keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(347411));
		}

		/// <summary>
		/// Writes a single token with no operands.
		/// </summary>
		public void LoadConnection() {
			PaneSerializer.SearchFile(keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366821));
		}

		/// <summary>
		/// Writes four operands in parameter order, using looked-up slot indices, then the token.
		/// </summary>
		public void OpenStream(double keywordsID, double windowAvailable, double firstCategory, double lastHandler) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			double[] values = new double[QueueHelper.SearchFile(1272881)];
			values[QueueHelper.SearchFile(1272885)] = keywordsID;
			values[QueueHelper.SearchFile(1272889)] = windowAvailable;
			values[QueueHelper.SearchFile(1272893)] = firstCategory;
			values[QueueHelper.SearchFile(1272897)] = lastHandler;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366826));
		}

		/// <summary>
		/// Writes three operands in parameter order, using looked-up slot indices, then the token.
		/// </summary>
		public void GenerateView(double keywordsID, double windowAvailable, double firstCategory) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			double[] values = new double[QueueHelper.SearchFile(1272901)];
			values[QueueHelper.SearchFile(1272905)] = keywordsID;
			values[QueueHelper.SearchFile(1272909)] = windowAvailable;
			values[QueueHelper.SearchFile(1272913)] = firstCategory;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366833));
		}

		/// <summary>
		/// Has the same three-operand shape as GenerateView, with its own keys and its own token.
		/// </summary>
		public void AllocateTemplate(double keywordsID, double windowAvailable, double firstCategory) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			double[] values = new double[QueueHelper.SearchFile(1272917)];
			values[QueueHelper.SearchFile(1272921)] = keywordsID;
			values[QueueHelper.SearchFile(1272925)] = windowAvailable;
			values[QueueHelper.SearchFile(1272929)] = firstCategory;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366840));
		}

		/// <summary>
		/// Writes a single token with no operands.
		/// </summary>
		public void ReplaceFunction() {
			PaneSerializer.SearchFile(keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366847));
		}

		/// <summary>
		/// Writes a single token with no operands.
		/// </summary>
		public void AttachProcess() {
			PaneSerializer.SearchFile(keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366852));
		}

		/// <summary>
		/// Writes the caller's array as it is, so the caller decides the operand count. The token
		/// follows. There is no null check before the array is passed on.
		/// </summary>
		public void JoinEmulator(double[] keywordsID) {
			PaneSerializer.RebuildToolbar(this.keywordsID.OpenNetwork.UnregisterActivator, keywordsID);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366857));
		}

		/// <summary>
		/// Has the same shape as JoinEmulator and differs only in the token it appends.
		/// </summary>
		public void NavigateTextFile(double[] keywordsID) {
			PaneSerializer.RebuildToolbar(this.keywordsID.OpenNetwork.UnregisterActivator, keywordsID);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366864));
		}

		/// <summary>
		/// Passes null for the attribute, so only the array and the closing token are written.
		/// </summary>
		public void AllocateView(double[] keywordsID) {
			AllocateView(keywordsID, null);
		}

		/// <summary>
		/// Passes null for the array, so only the converted attribute, its suffix token and the
		/// closing token are written.
		/// </summary>
		public void AllocateView(MenuItemAttribute keywordsID) {
			AllocateView(null, keywordsID);
		}

		/// <summary>
		/// Either argument may be null, and a null part is skipped, but the closing token is always
		/// written. When both are given, the output order is the array, then the converted
		/// attribute string with a suffix token, then the closing token.
		/// </summary>
		public void AllocateView(double[] keywordsID, MenuItemAttribute windowAvailable) {
			if (keywordsID != null) {
				PaneSerializer.RebuildToolbar(this.keywordsID.OpenNetwork.UnregisterActivator, keywordsID);
			}
			if (windowAvailable != null) {
				string firstCategory = this.keywordsID.IncreaseXmlFile.RegisterConfig(windowAvailable);
				PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, firstCategory + LineManager.ExtractControl(1317));
			}
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366871));
		}

		/// <summary>
		/// Passes null for the attribute, so only the array and the closing token are written.
		/// </summary>
		public void RegisterConfig(double[] keywordsID) {
			RegisterConfig(keywordsID, null);
		}

		/// <summary>
		/// Passes null for the array, so only the converted attribute, its suffix token and the
		/// closing token are written.
		/// </summary>
		public void RegisterConfig(MenuItemAttribute keywordsID) {
			RegisterConfig(null, keywordsID);
		}

		/// <summary>
		/// Follows the same optional-array, optional-attribute logic as the three-argument
		/// AllocateView and uses the same suffix token. Only the closing token differs.
		/// </summary>
		public void RegisterConfig(double[] keywordsID, MenuItemAttribute windowAvailable) {
			if (keywordsID != null) {
				PaneSerializer.RebuildToolbar(this.keywordsID.OpenNetwork.UnregisterActivator, keywordsID);
			}
			if (windowAvailable != null) {
				string firstCategory = this.keywordsID.IncreaseXmlFile.RegisterConfig(windowAvailable);
				PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, firstCategory + LineManager.ExtractControl(1317));
			}
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366880));
		}

		/// <summary>
		/// The null check runs before the collection is converted through ExitTemplate. The
		/// resulting prefix and the token are concatenated directly.
		/// </summary>
		public void ExitTemplate(StreamCollection keywordsID) {
			if (keywordsID == null) { throw new ArgumentNullException(LineManager.ExtractControl(366889)); }
			string windowAvailable = this.keywordsID.IncreaseXmlFile.ExitTemplate(keywordsID);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, windowAvailable + LineManager.ExtractControl(366894));
		}

		/// <summary>
		/// Writes a single token with no operands.
		/// </summary>
		public void EditMenu() {
			PaneSerializer.SearchFile(keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366903));
		}

		/// <summary>
		/// Writes a single operand packed into a one-slot group, then the token.
		/// </summary>
		public void NavigateStub(double keywordsID) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			double[] values = new double[QueueHelper.SearchFile(1272933)];
			values[QueueHelper.SearchFile(1272937)] = keywordsID;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366910));
		}

		/// <summary>
		/// Writes two operands in parameter order, using looked-up slot indices, then the token.
		/// </summary>
		public void SaveSymbol(double keywordsID, double windowAvailable) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			double[] values = new double[QueueHelper.SearchFile(1272941)];
			values[QueueHelper.SearchFile(1272945)] = keywordsID;
			values[QueueHelper.SearchFile(1272949)] = windowAvailable;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366917));
		}

		/// <summary>
		/// Has the same two-operand shape as SaveSymbol, with its own keys and its own token.
		/// </summary>
		public void JoinTextFile(double keywordsID, double windowAvailable) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			double[] values = new double[QueueHelper.SearchFile(1272953)];
			values[QueueHelper.SearchFile(1272957)] = keywordsID;
			values[QueueHelper.SearchFile(1272961)] = windowAvailable;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366924));
		}

		/// <summary>
		/// Writes the converted OptionsTree first, followed by the same suffix token that
		/// AllocateView uses. The numeric operand and the closing token come next. The null check
		/// covers only the tree.
		/// </summary>
		public void FindDialog(OptionsTree keywordsID, double windowAvailable) {
			if (keywordsID == null) { throw new ArgumentNullException(LineManager.ExtractControl(366931)); }
			string firstCategory = this.keywordsID.IncreaseXmlFile.NavigateTextFile(keywordsID);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, firstCategory + LineManager.ExtractControl(1317));
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			double[] values = new double[QueueHelper.SearchFile(1272965)];
			values[QueueHelper.SearchFile(1272969)] = windowAvailable;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366940));
		}

		/// <summary>
		/// The hex string serializes itself through a new MethodStream over the sink, with settings
		/// from lookups, and then the token is written. A null argument throws before the
		/// MethodStream is created.
		/// </summary>
		public void CheckDeployment(PdfHexString keywordsID) {
			if (keywordsID == null) { throw new ArgumentNullException(LineManager.ExtractControl(366947)); }
			MethodStream windowAvailable = new MethodStream(QueueHelper.SearchFile(1272973), this.keywordsID.OpenNetwork.UnregisterActivator, new NodeType(), QueueHelper.SearchFile(1272977) != 0);
			keywordsID.WriteTo(windowAvailable, QueueHelper.SearchFile(1272981));
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366956));
		}

		/// <summary>
		/// Handles a PdfArray the same way CheckDeployment handles a hex string: null check, fresh
		/// MethodStream, self-serialization, then the token.
		/// </summary>
		public void ChangeResource(PdfArray keywordsID) {
			if (keywordsID == null) { throw new ArgumentNullException(LineManager.ExtractControl(366963)); }
			MethodStream windowAvailable = new MethodStream(QueueHelper.SearchFile(1272985), this.keywordsID.OpenNetwork.UnregisterActivator, new NodeType(), QueueHelper.SearchFile(1272989) != 0);
			keywordsID.WriteTo(windowAvailable, QueueHelper.SearchFile(1272993));
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366982));
		}

		/// <summary>
		/// Writes a single operand packed into a one-slot group, then the token.
		/// </summary>
		public void TestCondition(double keywordsID) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			double[] values = new double[QueueHelper.SearchFile(1272997)];
			values[QueueHelper.SearchFile(1273001)] = keywordsID;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366989));
		}

		/// <summary>
		/// Has the same six-operand shape as AttachView, with its own lookup keys and its own
		/// closing token.
		/// </summary>
		public void SearchNode(double keywordsID, double windowAvailable, double firstCategory, double lastHandler, double previousLock, double uriSet) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			double[] values = new double[QueueHelper.SearchFile(1273005)];
			values[QueueHelper.SearchFile(1273009)] = keywordsID;
			values[QueueHelper.SearchFile(1273013)] = windowAvailable;
			values[QueueHelper.SearchFile(1273017)] = firstCategory;
			values[QueueHelper.SearchFile(1273021)] = lastHandler;
			values[QueueHelper.SearchFile(1273025)] = previousLock;
			values[QueueHelper.SearchFile(1273029)] = uriSet;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(366996));
		}

		/// <summary>
		/// Writes an integer operand, unlike the other operand methods: the enum is cast to int,
		/// stored in a long array and written with PaneSerializer.ToggleDialog instead of
		/// RebuildToolbar.
		/// </summary>
		public void DisposeDockingPane(QueueQueue keywordsID) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			long[] values = new long[QueueHelper.SearchFile(1273033)];
			values[QueueHelper.SearchFile(1273037)] = (int) keywordsID;
			PaneSerializer.ToggleDialog(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(367003));
		}

		/// <summary>
		/// Writes a single operand packed into a one-slot group, then the token.
		/// </summary>
		public void ExitIcon(double keywordsID) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			double[] values = new double[QueueHelper.SearchFile(1273041)];
			values[QueueHelper.SearchFile(1273045)] = keywordsID;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(367010));
		}

		/// <summary>
		/// Writes a single operand packed into a one-slot group, then the token.
		/// </summary>
		public void ConnectAction(double keywordsID) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			double[] values = new double[QueueHelper.SearchFile(1273049)];
			values[QueueHelper.SearchFile(1273053)] = keywordsID;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(367017));
		}

		/// <summary>
		/// Writes a single operand packed into a one-slot group, then the token.
		/// </summary>
		public void QuoteAssembly(double keywordsID) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			double[] values = new double[QueueHelper.SearchFile(1273057)];
			values[QueueHelper.SearchFile(1273061)] = keywordsID;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(367024));
		}

		/// <summary>
		/// Writes four operands in parameter order, using looked-up slot indices, then the token.
		/// </summary>
		public void OrderTreeNode(double keywordsID, double windowAvailable, double firstCategory, double lastHandler) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			double[] values = new double[QueueHelper.SearchFile(1273065)];
			values[QueueHelper.SearchFile(1273069)] = keywordsID;
			values[QueueHelper.SearchFile(1273073)] = windowAvailable;
			values[QueueHelper.SearchFile(1273077)] = firstCategory;
			values[QueueHelper.SearchFile(1273081)] = lastHandler;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(367031));
		}

		/// <summary>
		/// Writes a single operand packed into a one-slot group, then the token.
		/// </summary>
		public void SplitActivator(double keywordsID) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			double[] values = new double[QueueHelper.SearchFile(1273085)];
			values[QueueHelper.SearchFile(1273089)] = keywordsID;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(367036));
		}

		/// <summary>
		/// Makes the same two-way token choice as DeleteDomain, using its own key and tokens.
		/// </summary>
		public void SaveConfig(TextFileInfo keywordsID) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			PaneSerializer.SearchFile(output, (int)keywordsID != QueueHelper.SearchFile(1273093) ? LineManager.ExtractControl(367041) : LineManager.ExtractControl(367048));
		}

		/// <summary>
		/// Writes four operands in parameter order, using looked-up slot indices, then the token.
		/// </summary>
		public void AttachToolbox(double keywordsID, double windowAvailable, double firstCategory, double lastHandler) {
			StreamBuffer output = this.keywordsID.OpenNetwork.UnregisterActivator;
			double[] values = new double[QueueHelper.SearchFile(1273097)];
			values[QueueHelper.SearchFile(1273101)] = keywordsID;
			values[QueueHelper.SearchFile(1273105)] = windowAvailable;
			values[QueueHelper.SearchFile(1273109)] = firstCategory;
			values[QueueHelper.SearchFile(1273113)] = lastHandler;
			PaneSerializer.RebuildToolbar(output, values);
			PaneSerializer.SearchFile(this.keywordsID.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(367053));
		}
	}
}
