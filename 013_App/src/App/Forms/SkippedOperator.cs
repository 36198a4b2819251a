namespace App.Forms
{
	internal class SkippedOperator : App.Primitives.ContentOperator
	{
	}
}
