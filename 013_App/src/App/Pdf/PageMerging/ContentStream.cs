/*
 * Keeps an ordered list of content operators and, when disposed, frees the path and graphic state
 * of each path operation in it, then empties the list.
 */
using System;
using System.Collections.Generic;
using App.Primitives;
using PathOperations;

namespace App.Pdf.PageMerging
{
	internal class ContentStream : IDisposable
	{
		private List<ContentOperator> operators;

		void System.IDisposable.Dispose()
		{
			if (this.operators != null)
			{
				for (int i = 0; i < this.operators.Count; i++)
				{
					// Operators of other kinds are skipped; only path operations have resources
					// disposed here.
					PathOperation pathOperation = this.operators[i] as PathOperation;
					if (pathOperation != null)
					{
						pathOperation.Path.Dispose();
						((System.IDisposable)pathOperation.GraphicState).Dispose();
					}
				}
				this.operators.Clear();
			}
		}

		internal List<ContentOperator> ContentStreamOperators
		{
			get
			{
				return this.operators;
			}
		}

		internal ContentStream(App.Forms.OperatorKind operatorType)
		{
			this.operators = new List<ContentOperator>();
		}
	}
}
