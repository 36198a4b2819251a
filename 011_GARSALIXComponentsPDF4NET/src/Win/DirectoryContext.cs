namespace GARSALIX.Components.PDF4NET.Win
{
	using System;
	/// <summary>
	/// An object that can be given a number and then written within a save context.
	/// </summary>
	internal interface DirectoryContext
	{	
		/// <summary>
		/// Gets or sets the object number
		/// </summary>
		long Number{get;set;}

		/// <summary>
		/// Assigns an object
		/// </summary>
		/// <param name="saveContext">Save Context</param>
		/// <param name="objectNumber">Object Number</param>
		/// <returns>Object Number</returns>
		long AssignObjectNumber(object saveContext, long objectNumber);
		
		/// <summary>
		/// Writes an object
		/// </summary>
		/// <param name="saveContext">Save Context</param>
		/// <param name="objectNumber">Object Number</param>
		void Write(object saveContext, long objectNumber);
	}
}
