/*
 * Defines a document object whose three double[] properties are stored as AspectFactory entries
 * inside a MethodStack held by the AspectFactory this object wraps, and which converts a
 * three-component input into three output channels. Each property getter and setter finds that
 * MethodStack by a fixed index before reading or writing its entry. The public constructor sets up
 * that MethodStack first and only then assigns CheckMenuItem, because the setter depends on it.
 * SaveClient and EnableCommand run the same per-component arithmetic, writing bytes and doubles
 * respectively, and NavigateOptions copies the three inputs into a PluginFactory.
 */
using System;
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer;

public class ControlDictionary : DatabaseEditor
{
    /// <summary>
    /// The inherited RegisterSymbol seen as an AspectFactory; an `as` cast, so it is null when
    /// RegisterSymbol holds another type.
    /// </summary>
    internal AspectFactory InsertFile
    {
        get
        {
            return (object)RegisterSymbol as AspectFactory;
        }
    }

    /// <summary>
    /// Reads and writes the entry under ActivitySite.namesHandle in the MethodStack stored at a
    /// fixed index of InsertFile.
    /// </summary>
    public double[] CheckMenuItem
    {
        get
        {
            // Stays null when the entry is missing or is not an AspectFactory, including an entry
            // stored as null.
            double[] result = null;
            MethodStack methodStack = (object)InsertFile[FileStream.ProcessOutline(1321540)] as MethodStack;
            if ((object)methodStack[ActivitySite.namesHandle] is AspectFactory aspectFactory)
            {
                result = aspectFactory.CloseCondition();
            }
            return result;
        }
        set
        {
            // Throws depending on whether value is null and, if not, whether its length matches a
            // fixed count. The validation is the same shape as in the other two setters.
            if (value == null ? (byte)FileStream.ProcessOutline(1321552) != 0 : (value.Length == FileStream.ProcessOutline(1321544) ? 1 : 0) == FileStream.ProcessOutline(1321548))
            {
                throw new ArgumentOutOfRangeException(DeploymentProvider.FindCondition(364651), DeploymentProvider.FindCondition(364672));
            }
            MethodStack methodStack = (object)InsertFile[FileStream.ProcessOutline(1321556)] as MethodStack;
            // Unlike the setters of QuoteServer and ReducePath, this always wraps value in a new
            // AspectFactory and has no branch that stores null.
            methodStack[ActivitySite.namesHandle] = new AspectFactory(value);
        }
    }

    /// <summary>
    /// Same lookup pattern as CheckMenuItem, but keyed by ActivitySite.containerCache.
    /// </summary>
    public double[] QuoteServer
    {
        get
        {
            double[] result = null;
            MethodStack methodStack = (object)InsertFile[FileStream.ProcessOutline(1321560)] as MethodStack;
            if ((object)methodStack[ActivitySite.containerCache] is AspectFactory aspectFactory)
            {
                result = aspectFactory.CloseCondition();
            }
            return result;
        }
        set
        {
            if (value == null ? (byte)FileStream.ProcessOutline(1321572) != 0 : (value.Length == FileStream.ProcessOutline(1321564) ? 1 : 0) == FileStream.ProcessOutline(1321568))
            {
                throw new ArgumentOutOfRangeException(DeploymentProvider.FindCondition(364749), DeploymentProvider.FindCondition(364770));
            }
            MethodStack methodStack = (object)InsertFile[FileStream.ProcessOutline(1321576)] as MethodStack;
            // A null value that passes the check stores null, so a later get returns null.
            if (value != null)
            {
                methodStack[ActivitySite.containerCache] = new AspectFactory(value);
            }
            else
            {
                methodStack[ActivitySite.containerCache] = null;
            }
        }
    }

    /// <summary>
    /// Same lookup pattern again, keyed by ActivitySite.firstHandler.
    /// </summary>
    public double[] ReducePath
    {
        get
        {
            double[] result = null;
            MethodStack methodStack = (object)InsertFile[FileStream.ProcessOutline(1321580)] as MethodStack;
            if ((object)methodStack[ActivitySite.firstHandler] is AspectFactory aspectFactory)
            {
                result = aspectFactory.CloseCondition();
            }
            return result;
        }
        set
        {
            if (value == null ? (byte)FileStream.ProcessOutline(1321592) != 0 : (value.Length == FileStream.ProcessOutline(1321584) ? 1 : 0) == FileStream.ProcessOutline(1321588))
            {
                throw new ArgumentOutOfRangeException(DeploymentProvider.FindCondition(367244), DeploymentProvider.FindCondition(367255));
            }
            MethodStack methodStack = (object)InsertFile[FileStream.ProcessOutline(1321596)] as MethodStack;
            if (value != null)
            {
                methodStack[ActivitySite.firstHandler] = new AspectFactory(value);
            }
            else
            {
                methodStack[ActivitySite.firstHandler] = null;
            }
        }
    }

    /// <summary>
    /// Both overrides return fixed values and read no instance state.
    /// </summary>
    public override int FormatConfig => FileStream.ProcessOutline(1321600);

    internal override FileScope GenerateDialog => (FileScope)FileStream.ProcessOutline(1321604);

    /// <summary>
    /// Wraps an AspectFactory that already exists and adds no entries to it, so the property
    /// lookups rely on the entries it already holds.
    /// </summary>
    internal ControlDictionary(AspectFactory wrapperSet)
        : base(wrapperSet)
    {
        rootName = (FileScope)FileStream.ProcessOutline(1322300);
    }

    public ControlDictionary()
        : base(new AspectFactory())
    {
        // These entries must be added before CheckMenuItem is assigned below, because its setter
        // casts an element of InsertFile to MethodStack and indexes into it.
        InsertFile.DisableQueue(ActivitySite.nextTimer);
        InsertFile.DisableQueue(new MethodStack());
        // A default array of fixed length, filled by GenerateLine, becomes the starting
        // CheckMenuItem value. Its length must satisfy the setter's check or construction throws.
        double[] checkMenuItem = new double[FileStream.ProcessOutline(1322304)];
        FileStream.GenerateLine(checkMenuItem, 1322308);
        CheckMenuItem = checkMenuItem;
        // rootName is set last here, and in the internal constructor it is the only step.
        rootName = (FileScope)FileStream.ProcessOutline(1322333);
    }

    /// <summary>
    /// Hidden from editor completion lists but still public. Writes three bytes into childCaption,
    /// starting at idInstance and then at two fixed offsets from it. The caller must leave room for
    /// all three.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void SaveClient(double[] wrapperSet, int colorInitialized, byte[] childCaption, int idInstance, int currentCategory)
    {
        // The three input components come from fixed positions in wrapperSet.
        double lightness = wrapperSet[FileStream.ProcessOutline(1321608)];
        double aValue = wrapperSet[FileStream.ProcessOutline(1321612)];
        double bValue = wrapperSet[FileStream.ProcessOutline(1321616)];
        // fy is derived from lightness alone. fx adds a scaled aValue to fy and fz subtracts a
        // scaled bValue from it, so aValue and bValue shift the outer two channels in opposite
        // directions.
        double fy = (lightness + FileStream.AllocateMenu(1321620)) / FileStream.AllocateMenu(1321628);
        double fx = fy + aValue / FileStream.AllocateMenu(1321636);
        double fz = fy - bValue / FileStream.AllocateMenu(1321644);
        // Each of x, y and z is the cube of its input at or above a threshold, and a linear
        // function of the input below it.
        double x = ((fx >= FileStream.AllocateMenu(1321652)) ? (fx * fx * fx) : (FileStream.AllocateMenu(1321660) * (fx - FileStream.AllocateMenu(1321668))));
        double y = ((fy >= FileStream.AllocateMenu(1321676)) ? (fy * fy * fy) : (FileStream.AllocateMenu(1321684) * (fy - FileStream.AllocateMenu(1321692))));
        double z = ((fz >= FileStream.AllocateMenu(1321700)) ? (fz * fz * fz) : (FileStream.AllocateMenu(1321708) * (fz - FileStream.AllocateMenu(1321716))));
        // Each output channel is a weighted sum of x, y and z, then multiplied by a constant.
        double red = (FileStream.AllocateMenu(1321724) * x + FileStream.AllocateMenu(1321732) * y + FileStream.AllocateMenu(1321740) * z) * FileStream.AllocateMenu(1321748);
        double green = (FileStream.AllocateMenu(1321756) * x + FileStream.AllocateMenu(1321764) * y + FileStream.AllocateMenu(1321772) * z) * FileStream.AllocateMenu(1321780);
        double blue = (FileStream.AllocateMenu(1321788) * x + FileStream.AllocateMenu(1321796) * y + FileStream.AllocateMenu(1321804) * z) * FileStream.AllocateMenu(1321812);
        // Each channel is clamped to a fixed range before Math.Sqrt, so the root is never taken of
        // a value outside that range. The root is then scaled, offset and cast to byte.
        childCaption[idInstance] = (byte)(Math.Sqrt((red < FileStream.AllocateMenu(1321820)) ? FileStream.AllocateMenu(1321844) : ((red > FileStream.AllocateMenu(1321828)) ? FileStream.AllocateMenu(1321836) : red)) * FileStream.AllocateMenu(1321852) + FileStream.AllocateMenu(1321860));
        childCaption[idInstance + FileStream.ProcessOutline(1321868)] = (byte)(Math.Sqrt((green < FileStream.AllocateMenu(1321872)) ? FileStream.AllocateMenu(1321896) : ((green > FileStream.AllocateMenu(1321880)) ? FileStream.AllocateMenu(1321888) : green)) * FileStream.AllocateMenu(1321904) + FileStream.AllocateMenu(1321912));
        childCaption[idInstance + FileStream.ProcessOutline(1321920)] = (byte)(Math.Sqrt((blue < FileStream.AllocateMenu(1321924)) ? FileStream.AllocateMenu(1321948) : ((blue > FileStream.AllocateMenu(1321932)) ? FileStream.AllocateMenu(1321940) : blue)) * FileStream.AllocateMenu(1321956) + FileStream.AllocateMenu(1321964));
    }

    /// <summary>
    /// Matches SaveClient step for step but writes doubles into a double[]. After the clamp and
    /// square root it applies no scaling, offset or byte cast.
    /// </summary>
    internal override void EnableCommand(double[] wrapperSet, int colorInitialized, double[] childCaption, int idInstance)
    {
        double lightness = wrapperSet[FileStream.ProcessOutline(1321972)];
        double aValue = wrapperSet[FileStream.ProcessOutline(1321976)];
        double bValue = wrapperSet[FileStream.ProcessOutline(1321980)];
        double fy = (lightness + FileStream.AllocateMenu(1321984)) / FileStream.AllocateMenu(1321992);
        double fx = fy + aValue / FileStream.AllocateMenu(1322000);
        double fz = fy - bValue / FileStream.AllocateMenu(1322008);
        double x = ((fx >= FileStream.AllocateMenu(1322016)) ? (fx * fx * fx) : (FileStream.AllocateMenu(1322024) * (fx - FileStream.AllocateMenu(1322032))));
        double y = ((fy >= FileStream.AllocateMenu(1322040)) ? (fy * fy * fy) : (FileStream.AllocateMenu(1322048) * (fy - FileStream.AllocateMenu(1322056))));
        double z = ((fz >= FileStream.AllocateMenu(1322064)) ? (fz * fz * fz) : (FileStream.AllocateMenu(1322072) * (fz - FileStream.AllocateMenu(1322080))));
        double red = (FileStream.AllocateMenu(1322088) * x + FileStream.AllocateMenu(1322096) * y + FileStream.AllocateMenu(1322104) * z) * FileStream.AllocateMenu(1322112);
        double green = (FileStream.AllocateMenu(1322120) * x + FileStream.AllocateMenu(1322128) * y + FileStream.AllocateMenu(1322136) * z) * FileStream.AllocateMenu(1322144);
        double blue = (FileStream.AllocateMenu(1322152) * x + FileStream.AllocateMenu(1322160) * y + FileStream.AllocateMenu(1322168) * z) * FileStream.AllocateMenu(1322176);
        // The three results go to idInstance and two fixed offsets from it, as in SaveClient.
        childCaption[idInstance] = Math.Sqrt((red < FileStream.AllocateMenu(1322184)) ? FileStream.AllocateMenu(1322208) : ((red > FileStream.AllocateMenu(1322192)) ? FileStream.AllocateMenu(1322200) : red));
        childCaption[idInstance + FileStream.ProcessOutline(1322216)] = Math.Sqrt((green < FileStream.AllocateMenu(1322220)) ? FileStream.AllocateMenu(1322244) : ((green > FileStream.AllocateMenu(1322228)) ? FileStream.AllocateMenu(1322236) : green));
        childCaption[idInstance + FileStream.ProcessOutline(1322252)] = Math.Sqrt((blue < FileStream.AllocateMenu(1322256)) ? FileStream.AllocateMenu(1322280) : ((blue > FileStream.AllocateMenu(1322264)) ? FileStream.AllocateMenu(1322272) : blue));
    }

    /// <summary>
    /// Builds a PluginFactory tied to this instance and copies the three components of wrapperSet
    /// into InsertGroup, IncreaseStub and RegisterSymbol. It returns the factory typed as
    /// BookmarkSerializer.
    /// </summary>
    internal override BookmarkSerializer NavigateOptions(double[] wrapperSet)
    {
        PluginFactory pluginFactory = new PluginFactory(this);
        pluginFactory.InsertGroup = wrapperSet[FileStream.ProcessOutline(1322288)];
        pluginFactory.IncreaseStub = wrapperSet[FileStream.ProcessOutline(1322292)];
        pluginFactory.RegisterSymbol = wrapperSet[FileStream.ProcessOutline(1322296)];
        return pluginFactory;
    }
}
