/*
 * Pools FileSerializer objects in a ConcurrentQueue, and the constructor seeds the pool with one
 * CMYK serializer. DisposeTreeNode hands out a pooled or new serializer, sets it to the requested
 * colour model and resets AddProject to the pool's size. UncheckView returns a serializer to the
 * pool, with no limit on how many are kept.
 */
using System.Collections.Concurrent;

namespace GARSALIX.Applications.PDFXplorer
{
	internal class EmulatorQueue
	{
		private int g_sizeMax;

		private ConcurrentQueue<FileSerializer> g_qvtiff;

		internal EmulatorQueue(int p_sizeMax)
		{
			g_qvtiff = new ConcurrentQueue<FileSerializer>();
			g_sizeMax = p_sizeMax;
			FileSerializer vtiffJ = new FileSerializer(GroupQueue.CMYK, this, p_sizeMax)
			{
				parentValues = new AspectOptions(),
				variableLength = new PluginToken()
			};
			g_qvtiff.Enqueue(vtiffJ);
		}

		internal FileSerializer DisposeTreeNode(GroupQueue colorModel)
		{
			FileSerializer vtiffJ;
			if (g_qvtiff.TryDequeue(out vtiffJ))
			{
				vtiffJ.AddProject = g_sizeMax;
			}
			else
			{
				vtiffJ = new FileSerializer(colorModel, this, g_sizeMax)
				{
					parentValues = new AspectOptions()
				};
			}
			vtiffJ.addressPosition = colorModel;
			// Palette, indexed and black-and-white models get a new PluginToken in variableLength
			// when the serializer, reused or new, has none.
			if ((colorModel == GroupQueue.Palette || colorModel == GroupQueue.Indexed || colorModel == GroupQueue.BlackWhite) && vtiffJ.variableLength == null)
			{
				vtiffJ.variableLength = new PluginToken();
			}
			return vtiffJ;
		}

		internal void UncheckView(FileSerializer page)
		{
			g_qvtiff.Enqueue(page);
		}
	}
}
