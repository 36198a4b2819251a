namespace App.Primitives
{
	/// <summary>
	/// Base of a parsed content operation; OperatorType tells its kind, Release() frees what it holds.
	/// </summary>
	internal class ContentOperator
	{
		internal App.Forms.OperatorKind OperatorType { get; set; }

		// Cleared by the content processor when the operation lies wholly outside the clip.
		internal bool IsOutputVisible { get; set; } = true;

		internal void Release()
		{
			this.ReleaseResources();
		}

		protected virtual void ReleaseResources()
		{
		}
	}
}
