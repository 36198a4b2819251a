/*
 * Binds a TextFileSite with offset, step and format values and forwards lookups to it.
 * ToggleAssistant computes a byte offset through the site's BuildDevice, and BuildFile fetches a
 * row through IncreaseForm. ControlSettings.ExitProject uses both to read mask bytes. The
 * parameterless constructor leaves previousLock null, so DeleteDomain must run before either
 * lookup.
 */
namespace GARSALIX.Applications.PDFXplorer
{

  internal class DatabaseService
  {
    private int offset = 0;

    private int step = 0;

    private int format = 0;

    private int reserved = 0;

    internal TextFileSite previousLock;

    internal DatabaseService() {
      offset = QueueHelper.SearchFile(88573);
      step = QueueHelper.SearchFile(88577);
      format = QueueHelper.SearchFile(88581);
      reserved = QueueHelper.SearchFile(88585);
      previousLock = null;
    }

    /// <summary>
    /// Equivalent to default construction followed by DeleteDomain.
    /// </summary>
    internal DatabaseService(TextFileSite site, int offset, int step, int format, int reserved) {
      DeleteDomain(site, offset, step, format, reserved);
    }

    internal int ToggleAssistant(int x, int y) {
      return this.previousLock.BuildDevice(x, y, this.offset, this.step, this.format);
    }

    internal byte[] BuildFile(int y) {
      return this.previousLock.IncreaseForm(y, this.step);
    }

    internal void DeleteDomain(TextFileSite site, int offset, int step, int format, int reserved) {
      this.previousLock = site;
      this.offset = offset;
      this.step = step;
      this.format = format;
      this.reserved = reserved;
    }
  }
}
