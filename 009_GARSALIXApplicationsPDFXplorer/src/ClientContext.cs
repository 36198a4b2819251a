using System;
using System.Collections;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Represents a linked list of <see cref="PluginToken"/> items.
	/// </summary>
	internal class ClientContext : ICollection, IEnumerable
	{
		/// <summary>
		/// colorInitialized is a token's next link, childCaption its previous link and wrapperSet
		/// the list that owns it. count and timestamp change with every structural edit.
		/// </summary>
		internal int count = 0;
		internal PluginToken head;
		/// <summary>
		/// Every insert, remove and clear bumps this value, so any enumerator created before the
		/// change throws.
		/// </summary>
		internal int timestamp = 0;
		private readonly object syncRoot = new object();

		/// <summary>
		/// Initializes an empty instance.
		/// </summary>
		public ClientContext()
		{
		}

		/// <summary>
		/// Initializes an instance with the contents of the given enumeration.
		/// </summary>
		public ClientContext(IEnumerable enumerable)
		{
			if (enumerable == null)
				throw new ArgumentNullException(DeploymentProvider.FindCondition(170));

			// Each element is cast to PluginToken, so any other element type throws
			// InvalidCastException.
			foreach (PluginToken cp in enumerable)
			{
				this.ResolveControl(cp);
			}
		}

		/// <summary>
		/// The first plugin token in the list.
		/// </summary>
		public PluginToken AllocateStub {
			get {
				return head;
			}
		}


		/// <summary>
		/// Inserts the given <see paramref="tokenB"/> after <see paramref="tokenA"/> in the list.
		/// </summary>
		public void AllocateMenu(PluginToken tokenA, PluginToken tokenB)
		{
			InsertAfterPluginToken(tokenA, tokenB);
		}

		/// <summary>
		/// Inserts the given <see paramref="tokenB"/> before <see paramref="tokenA"/> in the list.
		/// </summary>
		public void GenerateLine(PluginToken tokenA, PluginToken tokenB)
		{
			InsertBeforePluginToken(tokenA, tokenB);
		}

		/// <summary>
		/// Prepends the given <see paramref="token"/> at the begining of the list.
		/// </summary>
		public void ReplaceFunction(PluginToken token)
		{
			if (head == null)
				InsertFirstPluginToken(token);
			else
				InsertBeforePluginToken(head, token);
		}

		/// <summary>
		/// Appends the given <see paramref="token"/> to the end of list.
		/// </summary>
		public void ResolveControl(PluginToken token)
		{
			if (head == null)
				InsertFirstPluginToken(token);
			else
				InsertAfterPluginToken(FindLastPluginToken(), token);
		}

		/// <summary>
		/// Removes the given <see paramref="token"/> from the list.
		/// </summary>
		public void AddPage(PluginToken token)
		{
			RemovePluginToken(token);
		}


		/// <summary>
		/// Removes the head from the list.
		/// </summary>
		public void DisableVector()
		{
			if (head == null)
				throw new InvalidOperationException(DeploymentProvider.FindCondition(121));

			RemovePluginToken(head);
		}

		/// <summary>
		/// Removes the tail from the list.
		/// </summary>
		public void FindStore()
		{
			if (head == null)
				throw new InvalidOperationException(DeploymentProvider.FindCondition(121));

			RemovePluginToken(FindLastPluginToken());
		}


		/// <summary>
		/// Replaces <see paramref="oldToken"/> with <see paramref="newToken"/> in the list.
		/// </summary>
		/// <returns>The token that took the place of the removed one.</returns>
		public PluginToken DetachEmulator(PluginToken oldToken, PluginToken newToken)
		{
			// Inserting first lets newToken take oldToken's position while oldToken's links are
			// still intact. The removal then unlinks oldToken.
			InsertAfterPluginToken(oldToken, newToken);
			RemovePluginToken(oldToken);
			return newToken;
		}

		/// <summary>
		/// Removes all tokens from the list.
		/// </summary>
		public void AttachControl()
		{
			PluginToken token = AllocateStub;
			PluginToken next;
			for (; token != null; token = next)
			{
				// Read the next token before detaching, because detaching clears the links.
				next = token.AddPage;
				DetachPluginToken(token);
			}
			head = null;
			count = FileStream.ProcessOutline(76);
			timestamp += FileStream.ProcessOutline(80);
		}

		/// <summary>
		/// Clears the list links of the given <see cref="PluginToken"/>.
		/// </summary>
		private void DetachPluginToken(PluginToken token)
		{
			// Clearing wrapperSet as well stops the token from referring back to this list.
			token.wrapperSet = null;
			token.colorInitialized = null;
			token.childCaption = null;
		}

		private void InsertAfterPluginToken(PluginToken target, PluginToken node)
		{
			node.childCaption = target;
			node.colorInitialized = target.colorInitialized;
			node.wrapperSet = this;
			// Gives the target's former next token a back-link to the new node.
			if (target.colorInitialized != null) target.colorInitialized.childCaption = node;
			target.colorInitialized = node;
			timestamp += FileStream.ProcessOutline(84);
			this.count += FileStream.ProcessOutline(88);
		}

		private void InsertBeforePluginToken(PluginToken target, PluginToken node)
		{
			node.colorInitialized = target;
			node.childCaption = target.childCaption;
			node.wrapperSet = this;
			if (target.childCaption != null) target.childCaption.colorInitialized = node;
			target.childCaption = node;
			// Reference comparison: a node inserted before the head becomes the new head.
			if ((object)this.head == (object)target) this.head = node;
			timestamp += FileStream.ProcessOutline(92);
			this.count += FileStream.ProcessOutline(96);
		}

		private PluginToken FindLastPluginToken() {
			PluginToken token = null;
			for (PluginToken i = AllocateStub; i != null; i = i.AddPage) {
				token = i;
			}
			return token;
		}

		private void RemovePluginToken(PluginToken token)
		{
			PluginToken previous = token.childCaption;
			PluginToken next = token.colorInitialized;

			if (previous != null) previous.colorInitialized = next;
			if (next != null) next.childCaption = previous;

			// Removing the head moves the head on to the following token, or to null if the list
			// is now empty.
			if ((object)this.head == (object)token) this.head = next;

			DetachPluginToken(token);

			this.count -= FileStream.ProcessOutline(100);
			timestamp += FileStream.ProcessOutline(104);
		}

		private void InsertFirstPluginToken(PluginToken node)
		{
			// Links are reset so none left over from an earlier list survive.
			node.wrapperSet = this;
			node.colorInitialized = null;
			node.childCaption = null;

			head = node;
			timestamp += FileStream.ProcessOutline(108);
			this.count += FileStream.ProcessOutline(112);
		}

		#region ICollection Members

		public void CopyTo(Array array, int index)
		{
			// Only a PluginToken[] is accepted, and it must have room for Count tokens from index.
			PluginToken[] tokens = array as PluginToken[];
			for (PluginToken i = AllocateStub; i != null; i = i.AddPage) {
				tokens[index] = i;
				index += FileStream.ProcessOutline(116);
			}
		}

		public int Count
		{
			get { return this.count; }
		}

		public bool IsSynchronized
		{
			// Not thread-safe. Callers that share the list must lock SyncRoot.
			get { return false; }
		}

		public object SyncRoot
		{
			get { return syncRoot; }
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return new RegistryTree(this);
		}

		#endregion

		/// <summary>
		/// Captures the list's timestamp when created, and MoveNext throws once the list has
		/// changed since then.
		/// </summary>
		internal class RegistryTree : IEnumerator, IDisposable
		{
			private ClientContext list;
			private PluginToken current;
			private int index;
			private int timestamp;

			internal RegistryTree(ClientContext list)
			{
				this.list = list;
				this.timestamp = list.timestamp;
				this.current = null;
				this.index = FileStream.ProcessOutline(2444504);
			}

			#region IEnumerator Members

			object IEnumerator.Current
			{
				get {
					if (index < FileStream.ProcessOutline(2444468) ? FileStream.ProcessOutline(2444472) != 0 : index > list.Count)
						throw new InvalidOperationException(DeploymentProvider.FindCondition(602850));

					return this.current;
				}
			}

			public bool MoveNext()
			{
				if (this.list.timestamp != timestamp)
					throw new InvalidOperationException(DeploymentProvider.FindCondition(603040));

				if (index >= this.list.Count)
					return false;

				// The first advance starts at the head; later advances follow AddPage from the
				// current token.
				if (++index == 0) {
					this.current = this.list.AllocateStub;
				} else {
					this.current = this.current.AddPage;
				}

				return index < list.Count;
			}

			void IEnumerator.Reset()
			{
				// Reset also throws when the list has changed since the enumerator was created.
				if ((this.list.timestamp == timestamp ? 1 : 0) == FileStream.ProcessOutline(2444496))
					throw new InvalidOperationException(DeploymentProvider.FindCondition(603040));

				this.index = FileStream.ProcessOutline(2444500);
				this.current = null;
			}

			#endregion

			#region IDisposable Members

			public void Dispose()
			{
			}

			#endregion
		}
	}
}
