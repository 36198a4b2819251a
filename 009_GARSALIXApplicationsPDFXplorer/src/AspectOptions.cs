/*
 * Holds a two-dimensional affine transform as six doubles: a two-by-two linear part (_m11, _m12,
 * _m21, _m22) and a translation (_dx, _dy). A point maps as x' = m11*x + m21*y + dx and y' = m12*x
 * + m22*y + dy. Inversion, multiplication, translation, rotation and scaling all rewrite the
 * fields in place. Rotation, translation and scaling each build a temporary AspectOptions and pass
 * it to AddProject, whose append flag decides which of the two transforms a point goes through
 * first. The point methods either change ToolboxConverter instances in place or return new ones.
 * CloseBuilder applies only the linear part, and CloneWindow solves the mapping backwards.
 */
using System;
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
    // Represents a three-by-three Aspect options matrix.
    public class AspectOptions
    {
        #region Member Variables

        /// <summary>
        /// _m11 and _m21 weight the incoming x and y to give the new x; _m12 and _m22 do the same
        /// for the new y.
        /// </summary>
        private double _m11;
        private double _m12;
        private double _m21;
        private double _m22;
        /// <summary>
        /// _dx and _dy are added after the linear part, so they shift points but are ignored by the
        /// linear-only methods such as CloseBuilder and OrderCondition.
        /// </summary>
        private double _dx;
        private double _dy;

        #endregion

        #region Initialization

        // Initializes a Aspect options by the specified elements.
        public AspectOptions()
        {
            // Every element comes from an AspectSettings.AllocateQueue lookup. The copy
            // constructor chains here first, so a null source leaves these values in place.
            unchecked
            {
                this._m11 = AspectSettings.AllocateQueue(1425530);
                this._m12 = AspectSettings.AllocateQueue(1425538);
                this._m21 = AspectSettings.AllocateQueue(1425546);
                this._m22 = AspectSettings.AllocateQueue(1425554);
                this._dx = AspectSettings.AllocateQueue(1425562);
                this._dy = AspectSettings.AllocateQueue(1425570);
            }
        }

        // Initializes a Aspect options structure by the specified elements.
        public AspectOptions(double m11, double m12, double m21, double m22, double dx, double dy)
        {
            this._m11 = m11;
            this._m12 = m12;
            this._m21 = m21;
            this._m22 = m22;
            this._dx = dx;
            this._dy = dy;
        }

        /// <summary>
        /// Six entries are read at indices given by DisposeTreeNode lookups. There is no check: a
        /// null array throws NullReferenceException, and an array too short for those indices
        /// throws IndexOutOfRangeException.
        /// </summary>
        internal AspectOptions(double[] values)
        {
            this._m11 = values[AspectSettings.DisposeTreeNode(1425578)];
            this._m12 = values[AspectSettings.DisposeTreeNode(1425582)];
            this._m21 = values[AspectSettings.DisposeTreeNode(1425586)];
            this._m22 = values[AspectSettings.DisposeTreeNode(1425590)];
            this._dx = values[AspectSettings.DisposeTreeNode(1425594)];
            this._dy = values[AspectSettings.DisposeTreeNode(1425598)];
        }

        // Initializes a Aspect options structure by copying the specified Aspect options matrix.
        public AspectOptions(AspectOptions matrix) : this()
        {
            // A null source is not an error; the instance keeps the defaults set by the chained
            // parameterless constructor.
            if(matrix != null)
            {
                this._m11 = matrix.GenerateOutline;
                this._m12 = matrix.PublishPciture;
                this._m21 = matrix.UnregisterPage;
                this._m22 = matrix.LoadMenu;
                this._dx = matrix.FormatSelection;
                this._dy = matrix.SplitProject;
            }
        }

        #endregion

        #region Properties

        // x-coordinate scaling element of the matrix.
        public double GenerateOutline
        {
            get { return _m11; }
            set { _m11 = value; }
        }

        // x-coordinate shearing element of the matrix.
        public double PublishPciture
        {
            get { return _m12; }
            set { _m12 = value; }
        }

        // y-coordinate shearing element of the matrix.
        public double UnregisterPage
        {
            get { return _m21; }
            set { _m21 = value; }
        }

        // y-coordinate scaling element of the matrix.
        public double LoadMenu
        {
            get { return _m22; }
            set { _m22 = value; }
        }

        // x translation element.
        public double FormatSelection
        {
            get { return _dx; }
            set { _dx = value; }
        }

        // y translation element.
        public double SplitProject
        {
            get { return _dy; }
            set { _dy = value; }
        }

        /// <summary>
        /// Gives the length of the first row (m11, m12). When _m12 matches a lookup value, it
        /// returns _m11 or its negation after one comparison, with no square root; the second test
        /// does the same with the roles swapped. Otherwise it uses the Euclidean length, so m11=3
        /// and m12=4 give 5.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double ReduceGroup
        {
            get
            {
                if(_m12 == AspectSettings.AllocateQueue(1424658))
                    return _m11 > AspectSettings.AllocateQueue(1424666) ? _m11 : -_m11;
                if(_m11 == AspectSettings.AllocateQueue(1424674))
                    return _m12 > AspectSettings.AllocateQueue(1424682) ? _m12 : -_m12;
                return Math.Sqrt(_m11 * _m11 + _m12 * _m12);
            }
        }

        /// <summary>
        /// Does the same as ReduceGroup for the second row (m21, m22), so m21=6 and m22=8 give 10
        /// in the general case.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double OrderOutline
        {
            get
            {
                if(_m21 == AspectSettings.AllocateQueue(1424690))
                    return _m22 > AspectSettings.AllocateQueue(1424698) ? _m22 : -_m22;
                if(_m22 == AspectSettings.AllocateQueue(1424706))
                    return _m21 > AspectSettings.AllocateQueue(1424714) ? _m21 : -_m21;
                return Math.Sqrt(_m21 * _m21 + _m22 * _m22);
            }
        }

        /// <summary>
        /// Takes the square root of the absolute determinant. For a uniform scale s (m11=m22=s,
        /// m12=m21=0) the determinant is s*s, so the result is |s|; for m11=2 and m22=8 it is 4.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double DisposeServer
        {
            get { return  Math.Sqrt(Math.Abs(_m11 * _m22 - _m12 * _m21)); }
        }

        /// <summary>
        /// If both off-diagonal elements are below lookup thresholds in magnitude, the result is a
        /// fixed lookup flag. Otherwise, if |m11| is below its threshold, the result is whether
        /// |m22| is below its threshold too. In every other case it is another fixed flag.
        /// </summary>
        internal bool ReplaceRegistry
        {
            get
            {
                return Math.Abs(_m12) < AspectSettings.AllocateQueue(1424722) && Math.Abs(_m21) < AspectSettings.AllocateQueue(1424730)
                    ? AspectSettings.DisposeTreeNode(1424758) != 0
                    : (Math.Abs(_m11) < AspectSettings.AllocateQueue(1424738)
                        ? Math.Abs(_m22) < AspectSettings.AllocateQueue(1424746)
                        : AspectSettings.DisposeTreeNode(1424754) != 0);
            }
        }

        /// <summary>
        /// When each of the first five elements equals its own lookup value, the answer depends
        /// only on whether _dy matches as well. Any mismatch earlier gives a fixed lookup flag.
        /// </summary>
        internal bool BatchBuildToolbar
        {
            get
            {
                return _m11 == AspectSettings.AllocateQueue(1424762)
                    && _m12 == AspectSettings.AllocateQueue(1424770) && _m21 == AspectSettings.AllocateQueue(1424778) && _m22 == AspectSettings.AllocateQueue(1424786) && _dx == AspectSettings.AllocateQueue(1424794)
                    ? _dy == AspectSettings.AllocateQueue(1424802)
                    : AspectSettings.DisposeTreeNode(1424810) != 0;
            }
        }

        #endregion

        #region Manipulation

        // Inverts the Aspect options structure.
        public void RemovePartition()
        {
            // first find the determinant
            double det = AspectSettings.AllocateQueue(1424814) / (_m11 * _m22 - _m12 * _m21);

            // perpare some partial results to be used later...
            double m11 = _m22 * det;
            // Follows the adjugate pattern: the diagonal elements swap, the off-diagonal ones
            // change sign, and every term is scaled by det. det is a lookup value divided by the
            // determinant, so a singular matrix divides by zero and yields infinities or NaN
            // without throwing.
            double m12 = -_m12 * det;
            double m21 = -_m21 * det;
            double m22 = _m11 * det;
            // The new translation is minus the old translation passed through the new linear part.
            // All six results are built in locals first because each formula still needs the old
            // fields.
            double x = -(_dx * m11 + _dy * m21);
            double y = -(_dx * m12 + _dy * m22);

            // fill in the inverted matrix
            _m11 = m11;
            _m12 = m12;
            _m21 = m21;
            _m22 = m22;
            _dx = x;
            _dy = y;
        }

        // Multiplies the Aspect options structure by the specified Aspect options structure.
        public void AddProject(AspectOptions matrix)
        {
            // Uses a fixed append flag from a DisposeTreeNode lookup, so callers of this overload
            // do not choose the order.
            AddProject(matrix, AspectSettings.DisposeTreeNode(1424822) != 0);
        }

        // Multiplies the Aspect options structure by the specified Aspect options structure.
        public void AddProject(AspectOptions matrix, bool append)
        {
            // Seen as row-vector matrices, one branch forms matrix times this, so points go
            // through the argument first. The other forms this times matrix, so points go through
            // the current transform first. A null argument throws NullReferenceException.
            double m11, m12, m21, m22, dx, dy;

            if((append ? 1 : 0) == AspectSettings.DisposeTreeNode(1424826))
            {
                // Each element here combines the argument's values through this matrix's columns.
                // dx and dy therefore equal the argument's translation mapped by this transform,
                // plus this transform's own translation.
                m11 = _m11 * matrix._m11 + _m21 * matrix._m12;
                m12 = _m12 * matrix._m11 + _m22 * matrix._m12;
                m21 = _m11 * matrix._m21 + _m21 * matrix._m22;
                m22 = _m12 * matrix._m21 + _m22 * matrix._m22;
                dx = _m11 * matrix._dx + _m21 * matrix._dy + _dx;
                dy = _m12 * matrix._dx + _m22 * matrix._dy + _dy;
            }
            else
            {
                // Example: take this as a pure translation by (5,0) (m11=m22=1, m12=m21=0) and the
                // argument as a scale of x by 2. Then dx = 5*2 = 10 and m11 = 2, so the point
                // (1,0) maps to (12,0), with the translation applied before the scaling.
                m11 = _m11 * matrix._m11 + _m12 * matrix._m21;
                m12 = _m11 * matrix._m12 + _m12 * matrix._m22;
                m21 = _m21 * matrix._m11 + _m22 * matrix._m21;
                m22 = _m21 * matrix._m12 + _m22 * matrix._m22;
                dx = _dx * matrix._m11 + _dy * matrix._m21 + matrix._dx;
                dy = _dx * matrix._m12 + _dy * matrix._m22 + matrix._dy;
            }

            // The fields are written only after all six products exist, because each product reads
            // the old values.
            _m11 = m11;
            _m12 = m12;
            _m21 = m21;
            _m22 = m22;
            _dx = dx;
            _dy = dy;
        }

        #endregion

        #region Translation

        public void IncreaseComponent(double offsetX, double offsetY)
        {
            // The linear part of the translation matrix comes from lookups and the offsets become
            // its translation. It is composed using a lookup-chosen order.
            AspectOptions translateMat = new AspectOptions(AspectSettings.AllocateQueue(1424830), AspectSettings.AllocateQueue(1424838), AspectSettings.AllocateQueue(1424846), AspectSettings.AllocateQueue(1424854), offsetX, offsetY);

            AddProject(translateMat, AspectSettings.DisposeTreeNode(1424862) != 0);
        }
        #endregion

        #region Rotation

        // Rotates the Aspect options structure counterclockwise about the specified angle.
        public void AddMethod(double angle)
        {
            // The angle is scaled by a ratio of two lookups before Math.Cos and Math.Sin, which
            // take radians. With the (cos, sin, -sin, cos) layout, the point (1,0) maps to (cos,
            // sin).
            double cos = Math.Cos(AspectSettings.AllocateQueue(1424866) * angle / AspectSettings.AllocateQueue(1424874));
            double sin = Math.Sin(AspectSettings.AllocateQueue(1424882) * angle / AspectSettings.AllocateQueue(1424890));
            AspectOptions rotMat = new AspectOptions(cos, sin, -sin, cos, AspectSettings.AllocateQueue(1424898), AspectSettings.AllocateQueue(1424906));
            AddProject(rotMat, AspectSettings.DisposeTreeNode(1424914) != 0);
        }

        #endregion

        #region Scaling

        // Scales the Aspect options structure.
        public void RebuildDrive(double scaleX, double scaleY)
        {
            // scaleX and scaleY sit on the diagonal; the off-diagonal elements and the translation
            // come from lookups.
            AspectOptions scaleMat = new AspectOptions(scaleX, AspectSettings.AllocateQueue(1424918), AspectSettings.AllocateQueue(1424926), scaleY, AspectSettings.AllocateQueue(1424934), AspectSettings.AllocateQueue(1424942));
            AddProject(scaleMat, AspectSettings.DisposeTreeNode(1424950) != 0);
        }

        #endregion

        #region Transform Points

        /// <summary>
        /// The start index and step come from lookups. Each visited point is changed in place by
        /// DisconnectEmulator, and a null element throws NullReferenceException.
        /// </summary>
        public void UncheckLine(ToolboxConverter[] values)
        {
            for(int index = AspectSettings.DisposeTreeNode(1424954); index < values.Length; index += AspectSettings.DisposeTreeNode(1424958))
            {
                DisconnectEmulator(values[index]);
            }
        }

        public void UncheckLine(double[] values)
        {
            double newX, newY;

            // Treats the flat array as coordinates: values[index] is x and a slot at a lookup
            // offset is y. Both are rewritten with the full transform, and the upper bound is
            // reduced by a lookup so that the offset read stays inside the array.
            for(int index = AspectSettings.DisposeTreeNode(1424962); index < values.Length - AspectSettings.DisposeTreeNode(1424982); index += AspectSettings.DisposeTreeNode(1424978))
            {
                newX = (_m11 * values[index]) + (_m21 * values[index + AspectSettings.DisposeTreeNode(1424966)]) + _dx;
                newY = (_m12 * values[index]) + (_m22 * values[index + AspectSettings.DisposeTreeNode(1424970)]) + (_dy);

                values[index] = newX;
                values[index + AspectSettings.DisposeTreeNode(1424974)] = newY;
            }
        }

        /// <summary>
        /// Each visited slot receives a new object from CloseBuilder. Only the linear part is
        /// applied, so translation does not affect the result.
        /// </summary>
        public void OrderCondition(ToolboxConverter[] values)
        {
            for(int index = AspectSettings.DisposeTreeNode(1424986); index < values.Length; index += AspectSettings.DisposeTreeNode(1424990))
            {
                values[index] = CloseBuilder(values[index]);
            }
        }

        /// <summary>
        /// Builds a new point and transforms it fully, so the caller's coordinates are untouched.
        /// </summary>
        public ToolboxConverter ClearPciture(double x, double y)
        {
            ToolboxConverter p = new ToolboxConverter(x, y);
            DisconnectEmulator(p);
            return p;
        }

        /// <summary>
        /// newX is kept in a local until newY has been computed, because newY still needs the
        /// original x.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearPciture(ref double x, ref double y)
        {
            double newX = (_m11 * x) + (_m21 * y) + _dx;
            double newY = (_m12 * x) + (_m22 * y) + (_dy);
            x = newX;
            y = newY;
        }

        /// <summary>
        /// The same formula as the ref overload, but the inputs are left unchanged and the results
        /// go to separate outputs.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearPciture(double x, double y, out double newX, out double newY)
        {
            newX = (_m11 * x) + (_m21 * y) + _dx;
            newY = (_m12 * x) + (_m22 * y) + (_dy);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool NavigateDockingPane()
        {
            // Checks that each diagonal element outweighs its off-diagonal partner after that
            // partner is scaled by a lookup factor. The second row is tested only if the first row
            // passes; otherwise a fixed flag is returned.
            return Math.Abs(PublishPciture * AspectSettings.AllocateQueue(1424994)) < Math.Abs(GenerateOutline)
                ? Math.Abs(UnregisterPage * AspectSettings.AllocateQueue(1425002)) < Math.Abs(LoadMenu)
                : AspectSettings.DisposeTreeNode(1425010) != 0;
        }

        /// <summary>
        /// The reverse of NavigateDockingPane: it checks that the off-diagonal elements outweigh
        /// the diagonal ones scaled by lookup factors.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool CleanBitmap()
        {
            return Math.Abs(GenerateOutline * AspectSettings.AllocateQueue(1425014)) < Math.Abs(PublishPciture)
                ? Math.Abs(LoadMenu * AspectSettings.AllocateQueue(1425022)) < Math.Abs(UnregisterPage)
                : AspectSettings.DisposeTreeNode(1425030) != 0;
        }

        /// <summary>
        /// Returns a new transformed point and leaves the argument as it was, unlike
        /// DisconnectEmulator. A null point throws NullReferenceException.
        /// </summary>
        public ToolboxConverter ClearPciture(ToolboxConverter point)
        {
            return ClearPciture(point.x, point.y);
        }

        #endregion

        #region Inverted Points

        /// <summary>
        /// Applies only the two-by-two part, with no _dx or _dy, which is how OrderCondition moves
        /// points.
        /// </summary>
        public ToolboxConverter CloseBuilder(double x, double y)
        {
            ToolboxConverter p = new ToolboxConverter();
            p.DisposeTreeNode = _m11 * x + _m21 * y;
            p.UncheckView = _m12 * x + _m22 * y;
            return p;
        }

        public ToolboxConverter CloseBuilder(ToolboxConverter point)
        {
            return CloseBuilder(point.x, point.y);
        }

        public ToolboxConverter CloneWindow(ToolboxConverter point)
        {
            return CloneWindow(point.x, point.y);
        }

        /// <summary>
        /// Solves both mapping equations for the original point. x comes from Cramer's rule with
        /// the determinant as divisor; y comes from one equation, dividing by _m21 or by _m22
        /// depending on a lookup comparison. Example: m11=2, m22=4, m12=m21=0, dx=1, dy=0 and the
        /// point (5,8) give x = (4*4)/8 = 2 and, through the _m22 equation, y = 8/4 = 2. A singular
        /// matrix gives NaN or infinity.
        /// </summary>
        public ToolboxConverter CloneWindow(double x, double y)
        {
            ToolboxConverter p = new ToolboxConverter();
            p.DisposeTreeNode = (_m22 * (x - _dx) - _m21 * (y - _dy)) / (_m22 * _m11 - _m21 * _m12);
            if((_m21 == AspectSettings.AllocateQueue(1425034) ? 1 : 0) == AspectSettings.DisposeTreeNode(1425042))
                p.UncheckView = (x - _dx - _m11 * p.DisposeTreeNode) / _m21;
            else
                p.UncheckView = (y - _dy - _m12 * p.DisposeTreeNode) / _m22;
            return p;
        }

        /// <summary>
        /// Each visited slot receives a new inverse-mapped point; the original objects are not
        /// modified.
        /// </summary>
        public void SplitImage(ToolboxConverter[] values)
        {
            for(int index = AspectSettings.DisposeTreeNode(1425046); index < values.Length; index += AspectSettings.DisposeTreeNode(1425050))
            {
                values[index] = CloneWindow(values[index]);
            }
        }

        #endregion

        #region Util Methods

        // Creates a translation AspectOptions structure with the elements specified with the parameters.
        public static AspectOptions SaveProcess(double offsetX, double offsetY)
        {
            // The static factories return a fresh matrix and change no existing one. Elements not
            // given as arguments come from lookups.
            return new AspectOptions(AspectSettings.AllocateQueue(1425054), AspectSettings.AllocateQueue(1425062), AspectSettings.AllocateQueue(1425070), AspectSettings.AllocateQueue(1425078), offsetX, offsetY);
        }

        // Creates a rotation Aspect options structure that rotates coordinates counterclockwise around origin by the specified angle.
        public static AspectOptions HideBitmap(double angle)
        {
            // Uses the same lookup ratio and (cos, sin, -sin, cos) layout as the AddMethod
            // instance method.
            double cos = Math.Cos(AspectSettings.AllocateQueue(1425086) * angle / AspectSettings.AllocateQueue(1425094));
            double sin = Math.Sin(AspectSettings.AllocateQueue(1425102) * angle / AspectSettings.AllocateQueue(1425110));
            return new AspectOptions(cos, sin, -sin, cos, AspectSettings.AllocateQueue(1425118), AspectSettings.AllocateQueue(1425126));
        }

        public static AspectOptions ListPartition(double scaleX, double scaleY)
        {
            return new AspectOptions(scaleX, AspectSettings.AllocateQueue(1425134), AspectSettings.AllocateQueue(1425142), scaleY, AspectSettings.AllocateQueue(1425150), AspectSettings.AllocateQueue(1425158));
        }

        /// <summary>
        /// Returns a lookup-sized array whose first slots echo x, y, w and h. w and h act as
        /// far-edge coordinates, not sizes, since the corners used are (x,y), (x,h), (w,h) and
        /// (w,y). If x &gt; w the echoed values come back as they are. Otherwise the four
        /// transformed corners give the minimum and maximum x and y of their bounding box.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double[] BuildStub(double x, double y, double w, double h)
        {
            double[] p = new double[AspectSettings.DisposeTreeNode(1425166)];
            p[AspectSettings.DisposeTreeNode(1425170)] = x;
            p[AspectSettings.DisposeTreeNode(1425174)] = y;
            p[AspectSettings.DisposeTreeNode(1425178)] = w;
            p[AspectSettings.DisposeTreeNode(1425182)] = h;

            if(x > w)
                return p;

            double xtl, ytl, xtr, ytr, xbr, ybr, xbl, ybl;

            ClearPciture(x, y, out xtl, out ytl);
            ClearPciture(x, h, out xtr, out ytr);
            ClearPciture(w, h, out xbr, out ybr);
            ClearPciture(w, y, out xbl, out ybl);

            p[AspectSettings.DisposeTreeNode(1425186)] = Math.Min(Math.Min(xtl, xtr), Math.Min(xbr, xbl));
            p[AspectSettings.DisposeTreeNode(1425190)] = Math.Min(Math.Min(ytl, ytr), Math.Min(ybr, ybl));
            p[AspectSettings.DisposeTreeNode(1425194)] = Math.Max(Math.Max(xtl, xtr), Math.Max(xbr, xbl));
            p[AspectSettings.DisposeTreeNode(1425198)] = Math.Max(Math.Max(ytl, ytr), Math.Max(ybr, ybl));

            return p;
        }

        /// <summary>
        /// Copies all six elements in place from another matrix. A null argument resets them from
        /// lookups instead of throwing.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void UncheckDomain(AspectOptions matrix)
        {
            if(matrix != null)
            {
                _m11 = matrix._m11;
                _m12 = matrix._m12;
                _m21 = matrix._m21;
                _m22 = matrix._m22;
                _dx = matrix._dx;
                _dy = matrix._dy;
            }
            else
            {
                unchecked
                {
                    _m11 = AspectSettings.AllocateQueue(1425202);
                    _m12 = AspectSettings.AllocateQueue(1425210);
                    _m21 = AspectSettings.AllocateQueue(1425218);
                    _m22 = AspectSettings.AllocateQueue(1425226);
                    _dx = AspectSettings.AllocateQueue(1425234);
                    _dy = AspectSettings.AllocateQueue(1425242);
                }
            }
        }

        /// <summary>
        /// Math.Atan2 returns the direction of the first row in radians, between -π and π. For a
        /// matrix built as (cos a, sin a, -sin a, cos a) this gives back a.
        /// </summary>
        internal double SortPage()
        {
            double angle = Math.Atan2(_m12, _m11);
            return angle;
        }
        /// <summary>
        /// Builds a rotation-only matrix from this matrix's angle; the angle is converted by a
        /// lookup ratio and passes through float, which loses precision. It moves one point by that
        /// rotation's linear part and another by this matrix's linear part, then divides their x
        /// and their y. A component whose divisor matches a lookup takes a lookup value, and a
        /// result that matches a lookup is replaced by the other axis.
        /// </summary>
        internal ToolboxConverter ExitPlugin()
        {
            ToolboxConverter[] pts = new ToolboxConverter[AspectSettings.DisposeTreeNode(1425250)];
            pts[AspectSettings.DisposeTreeNode(1425254)] = new ToolboxConverter(AspectSettings.AllocateQueue(1425258), AspectSettings.AllocateQueue(1425266));

            ToolboxConverter[] r = new ToolboxConverter[AspectSettings.DisposeTreeNode(1425274)];
            r[AspectSettings.DisposeTreeNode(1425278)] = new ToolboxConverter(AspectSettings.AllocateQueue(1425282), AspectSettings.AllocateQueue(1425290));

            double angle = SortPage() * AspectSettings.AllocateQueue(1425298) / AspectSettings.AllocateQueue(1425306);

            AspectOptions matrx = new AspectOptions();
            matrx.AddMethod((float)angle);

            matrx.OrderCondition(pts);
            this.OrderCondition(r);

            ToolboxConverter b = new ToolboxConverter(AspectSettings.AllocateQueue(1425314), AspectSettings.AllocateQueue(1425322));
            b.x = pts[AspectSettings.DisposeTreeNode(1425330)].x != AspectSettings.AllocateQueue(1425334)
                            ? Math.Abs(r[AspectSettings.DisposeTreeNode(1425350)].x / pts[AspectSettings.DisposeTreeNode(1425354)].x)
                            : AspectSettings.AllocateQueue(1425342);
            b.y = pts[AspectSettings.DisposeTreeNode(1425358)].y == AspectSettings.AllocateQueue(1425362)
                            ? AspectSettings.AllocateQueue(1425370)
                            : Math.Abs(r[AspectSettings.DisposeTreeNode(1425378)].y / pts[AspectSettings.DisposeTreeNode(1425382)].y);

            if(b.y == AspectSettings.AllocateQueue(1425386))
                b.y = b.x;
            if(b.x == AspectSettings.AllocateQueue(1425394))
                b.x = b.y;


            return b;
        }
        /// <summary>
        /// Pushes two lookup points through the linear part and takes each result's length. A
        /// length within a lookup tolerance of a lookup value is snapped to that value, and the
        /// pair is returned as a point (first length, second length).
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ToolboxConverter AllocateProject()
        {
            ToolboxConverter[] pts = new ToolboxConverter[AspectSettings.DisposeTreeNode(1425402)];
            pts[AspectSettings.DisposeTreeNode(1425406)] = new ToolboxConverter(AspectSettings.AllocateQueue(1425410), AspectSettings.AllocateQueue(1425418));
            this.OrderCondition(pts);

            double bef = Math.Sqrt(pts[AspectSettings.DisposeTreeNode(1425426)].x * pts[
                AspectSettings.DisposeTreeNode(1425430)].x + pts[AspectSettings.DisposeTreeNode(1425434)].y * pts[
                    AspectSettings.DisposeTreeNode(1425438)].y);

            if(Math.Abs(AspectSettings.AllocateQueue(1425442) - bef) < AspectSettings.AllocateQueue(1425450))
            {
                bef = AspectSettings.AllocateQueue(1425458);
            }

            ToolboxConverter[] r = new ToolboxConverter[AspectSettings.DisposeTreeNode(1425466)];
            r[AspectSettings.DisposeTreeNode(1425470)] = new ToolboxConverter(AspectSettings.AllocateQueue(1425474), AspectSettings.AllocateQueue(1425482));
            this.OrderCondition(r);

            double after = Math.Sqrt(r[AspectSettings.DisposeTreeNode(1425490)].x * r[
                AspectSettings.DisposeTreeNode(1425494)].x + r[AspectSettings.DisposeTreeNode(1425498)].y * r[
                    AspectSettings.DisposeTreeNode(1425502)].y);

            if(Math.Abs(AspectSettings.AllocateQueue(1425506) - after) < AspectSettings.AllocateQueue(1425514))
            {
                after = AspectSettings.AllocateQueue(1425522);
            }


            ToolboxConverter deve = new ToolboxConverter(bef, after);



            return deve;
        }

        /// <summary>
        /// Changes the caller's point object in place. UncheckLine and the (x, y) ClearPciture
        /// overload depend on that.
        /// </summary>
        internal void DisconnectEmulator(ToolboxConverter point)
        {
            double newX = (_m11 * point.x) + (_m21 * point.y) + _dx;
            double newY = (_m12 * point.x) + (_m22 * point.y) + _dy;

            point.x = newX;
            point.y = newY;
        }

        #endregion
    }
}
