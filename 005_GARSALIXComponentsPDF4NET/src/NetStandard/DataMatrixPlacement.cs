namespace GARSALIX.Components.PDF4NET.NetStandard
{
	/// <summary>
	/// Defines the construction of the queue that is followed on the algorithm
	/// design to place a codeword in position in the data matrix.
	/// </summary>
	internal class DataMatrixPlacement
	{
		/// <summary>
		/// The declared number of rows for the data matrix
		/// </summary>
		private int activeManager;

		/// <summary>
		/// The declared number of columns for the data matrix
		/// </summary>
		private int parentSyncObject;
		
		/// <summary>
		/// A queue containing an entry for each cell that is the data matrix that
		/// will be filled, together with the corresponding algorithm step
		/// </summary>
		private int[] currentHandler;
		
		/// <summary>
		/// Initializes a new instance of the queue builder.
		/// </summary>
		internal DataMatrixPlacement()
		{
		}

		/// <summary>
		/// This method places an entry into the currentHandler queue.  If the
		/// row or column position
		/// are negative then they are wrapped to the correct values based on
		/// how they fall outside
		/// the total width or height of the data matrix.  When the values are
		/// properly defined then the
		/// queue cell found when using (row * columns + column) is given the value of
		/// (step * 10 + module).
		/// </summary>
		/// <param name="initDimension">THe row (vertical) position in the data matrix for the module</param>
		/// <param name="dataIndex">The column (horisontal) position in the data matrix for the module</param>
		/// <param name="parentHandler">The step number in the data matrix placement algorithm</param>
		/// <param name="valuesHandler">The "module" placement position in the current step</param>
		private void ResolvePartition(int initDimension, int dataIndex, int parentHandler, int valuesHandler)
		{
			// A negative row wraps to the bottom, and the column is shifted by 4 - ((rows + 4) %
			// 8) so the module lands where the wrapped codeword continues; for 10 rows the shift
			// is 4 - 6 = -2.
			if (initDimension < 0) 
			{
				initDimension += this.activeManager;
				dataIndex = dataIndex + 4 - (this.activeManager + 4) % 8;
			}
			// This check runs after the row wrap, so a column made negative by that shift is
			// wrapped as well.
			if (dataIndex < 0) 
			{
				// A negative column wraps to the right edge, and the row is shifted by 4 -
				// ((columns + 4) % 8); for 12 columns the shift is 4 - 0 = +4.
				dataIndex += this.parentSyncObject;
				initDimension = initDimension + 4 - (this.parentSyncObject + 4) % 8;
			}
			// Each entry packs the step and the module as step * 10 + module, so module must stay
			// within 1..8 and step 3, module 5 is stored as 35. A nonzero entry marks the cell as
			// used.
			this.currentHandler[initDimension*this.parentSyncObject+dataIndex] = 10 * parentHandler + valuesHandler;
		}

		/// <summary>
		/// This method defines the specific module positions for the 8-bit codeword
		/// "utah" symbol as defined in section 5.8.1 of the ISO/IEC 16022
		/// specification.  It calls the ResolvePartition procedure for each
		/// "module" within the symbol and passes the module placement value and an
		/// inline indication of its position.  The specific roles for assigning data
		/// for this symbol and its layout is defined within the specification
		/// document, and pictorally within figure 1.  For example, the call
		/// "ResolvePartition(row-2,col-2, step, 1);" places the first bit of the
		/// codeword into the cell that is 2 steps above and 2 steps to the left of
		/// the current position.
		/// </summary>
		/// <param name="initDimension">The row (vertical) position in the data matrix for the first module of this symbol</param>
		/// <param name="dataIndex">The column (horisontal) position in the data matrix for the first module of this symbol</param>
		/// <param name="parentHandler">The step number in the data matrix placement algorithm</param>
		private void OpenIcon(int initDimension,int dataIndex,
			int parentHandler)
		{
			// The eight modules are placed in this fixed order, and the order gives each bit's
			// number within the codeword, so the calls must not be reordered.
			ResolvePartition(initDimension-2, dataIndex-2, parentHandler, 1);
			ResolvePartition(initDimension-2, dataIndex-1, parentHandler, 2);
			ResolvePartition(initDimension-1, dataIndex-2, parentHandler, 3);
			ResolvePartition(initDimension-1, dataIndex-1, parentHandler, 4);
			ResolvePartition(initDimension-1, dataIndex, parentHandler, 5);
			ResolvePartition(initDimension, dataIndex-2, parentHandler, 6);
			ResolvePartition(initDimension, dataIndex-1, parentHandler, 7);
			ResolvePartition(initDimension, dataIndex, parentHandler, 8);
		}

		/// <summary>
		/// This method defines the specific module positions for the
		/// "corner" symbol of the ECC200 placement grid as defined in section 5.8.2
		/// of the ISO/IEC 16022 specification.  It calls the ResolvePartition
		/// procedure for each "module" within the symbol and passes the
		/// module placement value and an inline indication of its position.  The
		/// specific roles for assigning data for this symbol and its layout is
		/// defined within the specification document, and pictorally within figure
		/// 2.
		/// </summary>
		/// <param name="parentHandler">The step number in the data matrix placement algorithm</param>
		private void ResolveDisk(int parentHandler)
		{
			// Modules 1 to 3 sit on the bottom row and modules 4 to 8 on the top right edge. Every
			// position here is non-negative, so no wrapping takes place.
			ResolvePartition(this.activeManager-1, 0, parentHandler, 1);
			ResolvePartition(this.activeManager-1, 1, parentHandler, 2);
			ResolvePartition(this.activeManager-1, 2, parentHandler, 3);
			ResolvePartition(0, this.parentSyncObject-2, parentHandler, 4);
			ResolvePartition(0, this.parentSyncObject-1, parentHandler, 5);
			ResolvePartition(1, this.parentSyncObject-1, parentHandler, 6);
			ResolvePartition(2, this.parentSyncObject-1, parentHandler, 7);
			ResolvePartition(3, this.parentSyncObject-1, parentHandler, 8);
		}

		/// <summary>
		/// This method defines the specific module positions for the
		/// "edgewise" symbol of the ECC200 placement grid as defined in section
		/// 5.8.2 of the ISO/IEC 16022 specification.  It calls the
		/// ResolvePartition procedure for each "module" within the symbol and
		/// passes the module placement value and an inline indication of its
		/// position.  The specific roles for assigning data for this symbol and its
		/// layout is defined within the specification document, and pictorally
		/// within figure 3.
		/// </summary>
		/// <param name="parentHandler">The step number in the data matrix placement algorithm</param>
		private void ClearEditor(int parentHandler)
		{
			// Modules 1 to 3 run down the left column and modules 4 to 7 along the top row, ending
			// at the top right cell.
			ResolvePartition(this.activeManager-3, 0, parentHandler, 1);
			ResolvePartition(this.activeManager-2, 0, parentHandler, 2);
			ResolvePartition(this.activeManager-1, 0, parentHandler, 3);
			ResolvePartition(0, this.parentSyncObject-4, parentHandler, 4);
			ResolvePartition(0, this.parentSyncObject-3, parentHandler, 5);
			ResolvePartition(0, this.parentSyncObject-2, parentHandler, 6);
			ResolvePartition(0, this.parentSyncObject-1, parentHandler, 7);
			ResolvePartition(1, this.parentSyncObject-1, parentHandler, 8);
		}

		/// <summary>
		/// This method defines the specific module positions for the
		/// "edgewise" symbol of the ECC200 placement grid as defined in section
		/// 5.8.2 of the ISO/IEC 16022 specification.  It calls the
		/// ResolvePartition procedure for each "module" within the symbol and
		/// passes the module placement value and an inline indication of its
		/// position.  The specific roles for assigning data for this symbol and its
		/// layout is defined within the specification document, and pictorally
		/// within figure 3 with the modification discussed at the end of section
		/// 5.8.2.  This is differentiated from the ClearEditor procedure due to
		/// a difference in the vertical and horizontal inline assignments of the
		/// module placement values.
		/// </summary>
		/// <param name="parentHandler">The step number in the data matrix placement algorithm</param>
		private void UncheckForm(int parentHandler)
		{
			// This has the same first three modules as ClearEditor, but the remaining five run two
			// along the top row and then down the right column.
			ResolvePartition(this.activeManager-3, 0, parentHandler, 1);
			ResolvePartition(this.activeManager-2, 0, parentHandler, 2);
			ResolvePartition(this.activeManager-1, 0, parentHandler, 3);
			ResolvePartition(0, this.parentSyncObject-2, parentHandler, 4);
			ResolvePartition(0, this.parentSyncObject-1, parentHandler, 5);
			ResolvePartition(1, this.parentSyncObject-1, parentHandler, 6);
			ResolvePartition(2, this.parentSyncObject-1, parentHandler, 7);
			ResolvePartition(3, this.parentSyncObject-1, parentHandler, 8);
		}

		/// <summary>
		/// This method defines the specific module positions for the "edgewise"
		/// symbol of the ECC200 placement grid as defined in section 5.8.2 of the
		/// ISO/IEC 16022 specification.  It calls the ResolvePartition procedure
		/// for each "module" within the symbol and passes the module placement
		/// value and an inline indication of its position.  The specific roles for
		/// assigning data for this symbol and its layout is defined within the
		/// specification document, and pictorally within figure 4.
		/// </summary>
		/// <param name="parentHandler">The step number in the data matrix placement algorithm</param>
		private void AddProcess(int parentHandler)
		{
			// The first two modules use both bottom corners. The other six form a two-row block in
			// the top right corner.
			ResolvePartition(this.activeManager-1, 0, parentHandler, 1);
			ResolvePartition(this.activeManager-1, this.parentSyncObject-1, parentHandler, 2);
			ResolvePartition(0, this.parentSyncObject-3, parentHandler, 3);
			ResolvePartition(0, this.parentSyncObject-2, parentHandler, 4);
			ResolvePartition(0, this.parentSyncObject-1, parentHandler, 5);
			ResolvePartition(1, this.parentSyncObject-3, parentHandler, 6);
			ResolvePartition(1, this.parentSyncObject-2, parentHandler, 7);
			ResolvePartition(1, this.parentSyncObject-1, parentHandler, 8);
		}

		/// <summary>
		/// Builds the placement queue for a symbol with the given number of rows and columns.
		/// </summary>
		/// <param name="activeManager">The total number of rows in the symbol(presuming the symbol is square).</param>
		/// <param name="parentSyncObject">The total number of columns in the symbol.</param>
		/// <returns>One entry per cell holding (step * 10 + module), or 1 for the fixed bottom right corner cells.</returns>
		internal int[] ConnectQueue(int activeManager, int parentSyncObject)
		{
			// Update the class values.
			this.activeManager = activeManager;
			// ResolvePartition reads these fields to wrap negative positions, so they must be set
			// before any placement runs.
			this.parentSyncObject = parentSyncObject;
			
			// Instate the queue with amount (rows * columns)
			currentHandler = new int[activeManager * parentSyncObject];
			
			// The outer variable dataIndex holds the row and initDimension holds the column, which
			// is the reverse of the parameter names used in the helpers.
			int dataIndex = 0;
			int initDimension;
			
			// Initialize all of the queue values to zero, which means that the
			// cell has not been visited.
			for (; dataIndex < activeManager; dataIndex++) 
			{
				for (initDimension = 0; initDimension < parentSyncObject; initDimension++) 
				{
					currentHandler[dataIndex*parentSyncObject+initDimension] = 0;
				}
			}
			
			// Start the ECC200 algorithm at row 4, column 0
			int parentHandler = 1;

			// The sweep starts at row 4, column 0, so that the first utah codeword's upper modules
			// fall within the top rows.
			dataIndex = 4;
			initDimension = 0;

			// Just keep going until the entire queue has been filled out with step
			// values.
			do 
			{
				// Special ECC200 edge placement
				if ((dataIndex == activeManager) && (initDimension == 0))
					ResolveDisk(parentHandler++);

				// Each corner case is tested only at its own start position. Because of the
				// modulus conditions, at most one of the two row-2 cases fires in a given pass.
				if ((dataIndex == activeManager - 2) && (initDimension == 0) && (parentSyncObject % 4 != 0))
					ClearEditor(parentHandler++);

				if ((dataIndex == activeManager - 2) && (initDimension == 0) && (parentSyncObject % 8 == 4))
					UncheckForm(parentHandler++);

                // This check looks for row + 4, which lies outside the grid, so it only matches
                // after an up-sweep has stepped past the bottom of the grid.
                if ((dataIndex == activeManager + 4) && (initDimension == 2) && (parentSyncObject % 8 == 0))
					AddProcess(parentHandler++);

				// Sweep diagonally up and to the right, placing a "utah" codeword
				// in each cell that has not yet been visited.  The step number is
				// incremented after each codeword placement to keep track of the
				// progress through the algorithm.
				do 
				{
					// The index is read only after the bounds checks, because the sweep steps
					// outside the grid and the && ordering short-circuits before any out-of-range
					// access.
					if ((dataIndex < activeManager) && (initDimension >= 0) && (currentHandler[dataIndex*parentSyncObject+initDimension] == 0))
						OpenIcon(dataIndex, initDimension, parentHandler++);

					dataIndex = dataIndex - 2;
					initDimension = initDimension + 2;
				} while ((dataIndex >= 0) && (initDimension < parentSyncObject));
				
				// Increment to the next cell to perform a placement on.
				dataIndex = dataIndex + 1;
				// Moving (+1, +3) after an up-sweep that ended at (r, c) gives the start of the
				// down-sweep; for example, an up-sweep ending at (-1, 9) leads to (0, 12).
				initDimension = initDimension + 3;
				
				// Sweep diagonally down and to the left, placing a "utah" codeword
				// in each cell that has not yet been visited.
				do 
				{
					// The bounds are checked before the array read, in the same way as in the
					// up-sweep.
					if ((dataIndex >= 0) && (initDimension < parentSyncObject) && (currentHandler[dataIndex*parentSyncObject+initDimension] == 0))
						OpenIcon(dataIndex, initDimension, parentHandler++);

					dataIndex = dataIndex + 2;
					initDimension = initDimension - 2;
				} while (( dataIndex < activeManager ) && (initDimension >= 0));

				// Increment to the next cell to perform a placement on.
				dataIndex = dataIndex + 3;
				// The loop keeps running while either coordinate is still inside the grid, and it
				// only stops once the sweep has passed beyond both the last row and the last
				// column.
				initDimension = initDimension + 1;
			} while ((dataIndex < activeManager) || (initDimension < parentSyncObject));

			// Special ECC200 rule for the bottom right corner.
			if (currentHandler[activeManager*parentSyncObject-1] == 0) 
			{
				// Two cells left empty by the sweep get the value 1, which lies outside the step *
				// 10 + module range. The second index is the cell two columns left of the right
				// edge on the second-to-last row.
				currentHandler[activeManager * parentSyncObject - 1] = 1;
				currentHandler[(activeManager - 1)  * parentSyncObject - 2] = 1;
			}

			// Return the queue to the caller.
			return currentHandler;
		}
	}
}
