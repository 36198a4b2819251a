/*
 * Holds a 2D affine map as six doubles, sending a point (x, y) to (a*x + c*y + e, b*x + d*y + f).
 * Instances are mutable: Invert, Multiply and the Translate, Rotate and Scale helpers rewrite the
 * six fields in place, while static factories build new translation, rotation and scale maps.
 * Point methods apply the full map, the linear part alone (SaveComponent, PublishReference) or the
 * inverse (NavigateAssembly), and some overwrite their arguments instead of returning new values.
 * The remaining members derive scale factors, the rotation angle, axis-alignment tests and
 * transformed bounding boxes from the same fields.
 */
using System;
using System.Linq;

namespace GARSALIX.Applications.PDFXplorer
{
    public class AffineTransform
    {
        /// <summary>
        /// a and b are where the linear part sends a unit step along x, c and d where it sends a
        /// unit step along y, and e and f are the translation; every method reads the fields in
        /// this layout.
        /// </summary>
        private double a;
        private double b;
        private double c;
        private double d;
        private double e;
        private double f;

        /// <summary>
        /// Starts as the identity map, which GenerateRegistry(null) also restores.
        /// </summary>
        public AffineTransform()
        {
            this.a = 1;
            this.b = 0;
            this.c = 0;
            this.d = 1;
            this.e = 0;
            this.f = 0;
        }

        /// <summary>
        /// Arguments land in a..f in order, so (1, 0, 0, 1, tx, ty) is a pure translation.
        /// </summary>
        public AffineTransform(double keywordsID, double windowAvailable, double firstCategory, double lastHandler,
                          double previousLock, double uriSet)
        {
            this.a = keywordsID;
            this.b = windowAvailable;
            this.c = firstCategory;
            this.d = lastHandler;
            this.e = previousLock;
            this.f = uriSet;
        }

        /// <summary>
        /// Reads the first six entries; an array shorter than six throws IndexOutOfRangeException.
        /// </summary>
        internal AffineTransform(double[] keywordsID)
        {
            this.a = keywordsID[0];
            this.b = keywordsID[1];
            this.c = keywordsID[2];
            this.d = keywordsID[3];
            this.e = keywordsID[4];
            this.f = keywordsID[5];
        }

        /// <summary>
        /// Copies a..f from the argument; a null argument leaves the identity set by the chained
        /// parameterless constructor.
        /// </summary>
        public AffineTransform(AffineTransform keywordsID) : this()
        {
            if (keywordsID != null)
            {
                this.a = keywordsID.A;
                this.b = keywordsID.B;
                this.c = keywordsID.C;
                this.d = keywordsID.D;
                this.e = keywordsID.E;
                this.f = keywordsID.F;
            }
        }

        public double A
        {
            get
            {
                return this.a;
            }
            set
            {
                this.a = value;
            }
        }

        public double B
        {
            get
            {
                return this.b;
            }
            set
            {
                this.b = value;
            }
        }

        public double C
        {
            get
            {
                return this.c;
            }
            set
            {
                this.c = value;
            }
        }

        public double D
        {
            get
            {
                return this.d;
            }
            set
            {
                this.d = value;
            }
        }

        public double E
        {
            get
            {
                return this.e;
            }
            set
            {
                this.e = value;
            }
        }

        public double F
        {
            get
            {
                return this.f;
            }
            set
            {
                this.f = value;
            }
        }

        /// <summary>
        /// Length of the (a, b) column, i.e. how far a unit step along x travels. When b or a is
        /// zero, the absolute value of the other is returned without Math.Sqrt; for a = 3 and b = 4
        /// the result is 5.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public double ScaleX
        {
            get
            {
                if (this.b == 0)
                {
                    return this.a > 0? this.a : -this.a;
                }
                else if (this.a == 0)
                {
                    return this.b > 0? this.b : -this.b;
                }
                else
                    return Math.Sqrt(this.a * this.a + this.b * this.b);
            }
        }

        /// <summary>
        /// Same as ScaleX for the (c, d) column, the image of a unit step along y.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public double ScaleY
        {
            get
            {
                if (this.c == 0)
                {
                    return this.d > 0? this.d : -this.d;
                }
                else if (this.d == 0)
                {
                    return this.c > 0? this.c : -this.c;
                }
                else
                    return Math.Sqrt(this.c * this.c + this.d * this.d);
            }
        }

        /// <summary>
        /// Square root of the absolute determinant, a single scale with the same area effect as the
        /// map: Scale(4, 9) gives 6.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public double MeanScale
        {
            get
            {
                return Math.Sqrt(Math.Abs(this.a * this.d - this.b * this.c));
            }
        }

        /// <summary>
        /// True when the linear part is axis-aligned within 1e-5: either there is no skew or
        /// rotation (b and c near zero), or the axes are swapped (a and d near zero), as after a
        /// 90-degree turn.
        /// </summary>
        internal bool ExitProject
        {
            get
            {
                return (Math.Abs(this.b) < 1e-5 && Math.Abs(this.c) < 1e-5) || (Math.Abs(this.a) < 1e-5 && Math.Abs(this.d) < 1e-5);
            }
        }

        /// <summary>
        /// Compares exactly, so a map that is the identity only up to rounding returns false.
        /// </summary>
        internal bool IsIdentity
        {
            get
            {
                return ((this.a == 1) && (this.b == 0) && (this.c == 0) && (this.d == 1) && (this.e == 0)) && (this.f == 0);
            }
        }

        /// <summary>
        /// Replaces this map with its inverse by dividing the 2x2 adjugate by the determinant a*d -
        /// b*c, then mapping the old translation through the new linear part and negating it. A
        /// zero determinant makes the division infinite and the fields non-finite. Example: a = 2,
        /// d = 4, e = 10, f = 20 inverts to a = 0.5, d = 0.25, e = -5, f = -5.
        /// </summary>
        public void Invert()
        {
            double backPath = 1 / (this.a * this.d - this.b * this.c);

            double g00b = backPath * this.d;
            double g01b = -backPath * this.b;
            double g10b = -backPath * this.c;
            double g11b = backPath * this.a;
            double t0b = -this.e * g00b - this.f * g10b;
            double t1b = -this.e * g01b - this.f * g11b;

            this.a = g00b;
            this.b = g01b;
            this.c = g10b;
            this.d = g11b;
            this.e = t0b;
            this.f = t1b;
        }

        /// <summary>
        /// Uses the order in which the argument is applied first and this map afterwards.
        /// </summary>
        public void Multiply(AffineTransform keywordsID)
        {
            this.Multiply(keywordsID, true);
        }

        /// <summary>
        /// When the flag is true the result is this∘argument: points go through the argument and
        /// then through the old map. When false the order is reversed, so the old map runs first
        /// and the argument after; Translate, Rotate and Scale use this to append a step. All six
        /// results are computed into locals before any field is written, because every formula
        /// reads the old a..f.
        /// </summary>
        public void Multiply(AffineTransform keywordsID, bool windowAvailable)
        {
            double g00b, g01b, g10b, g11b, t0b, t1b;
            if (windowAvailable == true)
            {
                g00b = this.a * keywordsID.a + this.c * keywordsID.b;
                g01b = this.b * keywordsID.a + this.d * keywordsID.b;
                t0b = this.a * keywordsID.e + this.c * keywordsID.f + this.e;
                g10b = this.a * keywordsID.c + this.c * keywordsID.d;
                g11b = this.b * keywordsID.c + this.d * keywordsID.d;
                t1b = this.b * keywordsID.e + this.d * keywordsID.f + this.f;
            }
            else
            {
                g00b = this.a * keywordsID.a + this.b * keywordsID.c;
                g01b = this.a * keywordsID.b + this.b * keywordsID.d;
                g10b = this.c * keywordsID.a + this.d * keywordsID.c;
                g11b = this.c * keywordsID.b + this.d * keywordsID.d;
                t0b = this.e * keywordsID.a + this.f * keywordsID.c + keywordsID.e;
                t1b = this.e * keywordsID.b + this.f * keywordsID.d + keywordsID.f;
            }

            this.a = g00b;
            this.b = g01b;
            this.c = g10b;
            this.d = g11b;
            this.e = t0b;
            this.f = t1b;
        }

        /// <summary>
        /// Appends a translation after the current map. Example: from the identity, Translate(10,
        /// 20) then Scale(2, 3) sends (0, 0) to (20, 60), because the later scale also acts on the
        /// earlier offset.
        /// </summary>
        public void Translate(double keywordsID, double windowAvailable)
        {
            AffineTransform g = new AffineTransform(1, 0, 0, 1, keywordsID, windowAvailable);
            this.Multiply(g, false);
        }

        /// <summary>
        /// The angle is in degrees. The rotation is appended after the current map and sends (1, 0)
        /// to (cos, sin), which is counterclockwise when y points up.
        /// </summary>
        public void Rotate(double keywordsID)
        {
            double c = Math.Cos(Math.PI * keywordsID / 180);
            double s = Math.Sin(Math.PI * keywordsID / 180);
            AffineTransform g = new AffineTransform(c, s, -s, c, 0, 0);
            this.Multiply(g, false);
        }

        /// <summary>
        /// Appends a per-axis scale after the current map; negative factors mirror.
        /// </summary>
        public void Scale(double keywordsID, double windowAvailable)
        {
            AffineTransform g = new AffineTransform(keywordsID, 0, 0, windowAvailable, 0, 0);
            this.Multiply(g, false);
        }

        /// <summary>
        /// Maps each element in place through DeleteEditor; the array slots themselves are not
        /// reassigned.
        /// </summary>
        public void TransformPoints(PartitionCollection[] keywordsID)
        {
            for (int i = 0; i < keywordsID.Length; i++)
            {
                this.DeleteEditor(keywordsID[i]);
            }
        }

        public void TransformPoints(double[] keywordsID)
        {
            this.TransformPoints(keywordsID, 0, keywordsID.Length);
        }

        /// <summary>
        /// Treats the slice that starts at windowAvailable and has length firstCategory as x, y
        /// pairs and overwrites them with mapped values. The loop runs only while an x still has a
        /// following y, so an odd length leaves the last value untouched: start 0 with length 5
        /// maps indexes 0-1 and 2-3 and leaves 4.
        /// </summary>
        public void TransformPoints(double[] keywordsID, int windowAvailable, int firstCategory)
        {
            double x, y;
            int c = windowAvailable;
            while (c < windowAvailable + firstCategory - 1)
            {
                x = this.a * keywordsID[c] + this.c * keywordsID[(c + 1)] + this.e;
                y = this.b * keywordsID[c] + this.d * keywordsID[(c + 1)] + this.f;

                keywordsID[c] = x;
                keywordsID[(c + 1)] = y;
                c = c + 2;
            }
        }

        /// <summary>
        /// Unlike TransformPoints, this replaces each slot with the new object returned by
        /// SaveComponent, which applies only the linear part, so the translation is ignored, as it
        /// should be for direction vectors.
        /// </summary>
        public void PublishReference(PartitionCollection[] keywordsID)
        {
            for (int i = 0; i < keywordsID.Length; i++)
            {
                keywordsID[i] = this.SaveComponent(keywordsID[i]);
            }
        }

        /// <summary>
        /// Builds a new point and transforms it in place, so the caller gets a fresh instance.
        /// </summary>
        public PartitionCollection TransformPoint(double keywordsID, double windowAvailable)
        {
            PartitionCollection result = new PartitionCollection(keywordsID, windowAvailable);
            this.DeleteEditor(result);
            return result;
        }

        /// <summary>
        /// Both results are computed before either is assigned, so the new x does not feed into the
        /// new y.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void TransformPoint(ref double keywordsID, ref double windowAvailable)
        {
            double x, y;

            x = this.a * keywordsID + this.c * windowAvailable + this.e;
            y = this.b * keywordsID + this.d * windowAvailable + this.f;

            keywordsID = x;
            windowAvailable = y;
        }

        /// <summary>
        /// The inputs are copied into value parameters, so callers may pass the same variables as
        /// outputs, as SymbolManager.ToggleDialog does with array slots.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void TransformPoint(double keywordsID, double windowAvailable, out double firstCategory, out double lastHandler)
        {
            firstCategory = this.a * keywordsID + this.c * windowAvailable + this.e;
            lastHandler = this.b * keywordsID + this.d * windowAvailable + this.f;
        }

        /// <summary>
        /// True when |b| is under 1% of |a| and |c| under 1% of |d|, i.e. the map is close to an
        /// unrotated, unskewed scale; a zero a or d makes it false.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool BuildDevice()
        {
            return (Math.Abs(this.B * 1e2) < Math.Abs(this.A)) && (Math.Abs(this.C * 1e2) < Math.Abs(this.D));
        }

        /// <summary>
        /// The mirrored test: true when |a| and |d| are under 1% of |b| and |c|, which is close to
        /// a quarter turn.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool IncreaseForm()
        {
            return (Math.Abs(this.A * 1e2) < Math.Abs(this.B)) && (Math.Abs(this.D * 1e2) < Math.Abs(this.C));
        }

        /// <summary>
        /// Reads the point's keywordsID and windowAvailable fields and returns a new transformed
        /// point, leaving the argument unchanged.
        /// </summary>
        public PartitionCollection TransformPoint(PartitionCollection keywordsID)
        {
            return this.TransformPoint(keywordsID.keywordsID, keywordsID.windowAvailable);
        }

        /// <summary>
        /// Applies a, b, c and d without e and f.
        /// </summary>
        public PartitionCollection SaveComponent(double keywordsID, double windowAvailable)
        {
            PartitionCollection result = new PartitionCollection();
            result.SearchFile = this.a * keywordsID + this.c * windowAvailable;
            result.RebuildToolbar = this.b * keywordsID + this.d * windowAvailable;
            return result;
        }

        public PartitionCollection SaveComponent(PartitionCollection keywordsID)
        {
            return this.SaveComponent(keywordsID.SearchFile, keywordsID.RebuildToolbar);
        }

        public PartitionCollection NavigateAssembly(PartitionCollection keywordsID)
        {
            return this.NavigateAssembly(keywordsID.SearchFile, keywordsID.RebuildToolbar);
        }

        /// <summary>
        /// Runs the full map backwards, translation included. x comes from Cramer's rule with the
        /// determinant d*a - c*b. y is then recovered from the first equation when c is non-zero,
        /// otherwise from the second by dividing by d. Example: a = 2, d = 4, e = 10, f = 20 maps
        /// (14, 28) back to (2, 2).
        /// </summary>
        public PartitionCollection NavigateAssembly(double keywordsID, double windowAvailable)
        {
            PartitionCollection result = new PartitionCollection();
            result.SearchFile = (this.d * (keywordsID - this.e) - this.c * (windowAvailable - this.f)) / (this.d * this.a - this.c * this.b);
            if (this.c != 0)
            {
                result.RebuildToolbar = (keywordsID - this.e - this.a * result.SearchFile) / this.c;
            }
            else
            {
                result.RebuildToolbar = (windowAvailable - this.f - this.b * result.SearchFile) / this.d;
            }
            return result;
        }

        /// <summary>
        /// Replaces each slot with its inverse-mapped point.
        /// </summary>
        public void UncheckTextFile(PartitionCollection[] keywordsID)
        {
            for (int i = 0; i < keywordsID.Length; i++)
            {
                keywordsID[i] = this.NavigateAssembly(keywordsID[i]);
            }
        }

        /// <summary>
        /// Static factory for a translation by (keywordsID, windowAvailable).
        /// </summary>
        public static AffineTransform AllocateNode(double keywordsID, double windowAvailable)
        {
            return new AffineTransform(1, 0, 0, 1, keywordsID, windowAvailable);
        }

        /// <summary>
        /// Static factory for a rotation in degrees, the same matrix that Rotate appends.
        /// </summary>
        public static AffineTransform EnableWindow(double keywordsID)
        {
            double c = Math.Cos(Math.PI * keywordsID / 180);
            double s = Math.Sin(Math.PI * keywordsID / 180);
            return new AffineTransform(c, s, -s, c, 0, 0);
        }

        /// <summary>
        /// Static factory for a per-axis scale.
        /// </summary>
        public static AffineTransform SearchLine(double keywordsID, double windowAvailable)
        {
            return new AffineTransform(keywordsID, 0, 0, windowAvailable, 0, 0);
        }

        /// <summary>
        /// Returns the axis-aligned bounds of the rectangle (x1, y1, x2, y2) after mapping all four
        /// corners. If x1 &gt; x2, the input values come back unchanged and untransformed; the y
        /// order is not checked. xy and bp are the same array, so the results overwrite the input
        /// values in the returned array.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public double[] TransformBox(double keywordsID, double windowAvailable, double firstCategory, double lastHandler)
        {
            double[] bp = { keywordsID, windowAvailable, firstCategory, lastHandler };
            double[] xy = bp;

            if (keywordsID > firstCategory)
            {
                return xy;
            }

            double x1min, y1min;
            double x2min, y2min;
            double x3min, y3min;
            double x4min, y4min;

            this.TransformPoint(keywordsID, windowAvailable, out x1min, out y1min);
            this.TransformPoint(keywordsID, lastHandler, out x2min, out y2min);
            this.TransformPoint(firstCategory, lastHandler, out x3min, out y3min);
            this.TransformPoint(firstCategory, windowAvailable, out x4min, out y4min);

            xy[0] = Math.Min(Math.Min(x1min, x2min), Math.Min(x3min, x4min));
            xy[1] = Math.Min(Math.Min(y1min, y2min), Math.Min(y3min, y4min));
            xy[2] = Math.Max(Math.Max(x1min, x2min), Math.Max(x3min, x4min));
            xy[3] = Math.Max(Math.Max(y1min, y2min), Math.Max(y3min, y4min));

            return xy;
        }

        /// <summary>
        /// Copies another map into this one, or resets this one to the identity when given null.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void GenerateRegistry(AffineTransform keywordsID)
        {
            if (keywordsID != null)
            {
                this.a = keywordsID.a;
                this.b = keywordsID.b;
                this.c = keywordsID.c;
                this.d = keywordsID.d;
                this.e = keywordsID.e;
                this.f = keywordsID.f;
            }
            else
            {
                this.a = 1;
                this.b = 0;
                this.c = 0;
                this.d = 1;
                this.e = 0;
                this.f = 0;
            }
        }

        /// <summary>
        /// Rotation angle of the x axis in radians from atan2(b, a), in the range -π to π.
        /// </summary>
        internal double DisconnectBitmap()
        {
            double theta = Math.Atan2(this.b, this.a);
            return theta;
        }

        /// <summary>
        /// Estimates per-axis scale with rotation taken out. It rotates a (1, 1) point by this
        /// map's own angle with a fresh transform, maps another (1, 1) point through this map's
        /// linear part, and divides the two componentwise. A zero denominator gives 0 for that
        /// axis, and an axis that ends at 0 takes the other axis's value, so the result has a zero
        /// component only when both components are zero.
        /// </summary>
        internal PartitionCollection CheckDialog()
        {
            PartitionCollection[] xy = { new PartitionCollection(1, 1) };
            PartitionCollection[] pq = xy;

            PartitionCollection[] st = { new PartitionCollection(1, 1) };
            PartitionCollection[] vw = st;

            double theta = this.DisconnectBitmap();

            double c;

            c = 180 * theta / Math.PI;

            AffineTransform m = new AffineTransform();

            // The angle is narrowed to float before Rotate, so the reference point carries
            // single-precision error.
            m.Rotate((float)c);
            m.PublishReference(pq);

            this.PublishReference(vw);

            PartitionCollection p = new PartitionCollection(1, 0);

            p.SearchFile = (pq[0].SearchFile == 0) ? 0 : Math.Abs(vw[0].SearchFile / pq[0].SearchFile);
            p.RebuildToolbar = (pq[0].RebuildToolbar == 0) ? 0 : Math.Abs(vw[0].RebuildToolbar / pq[0].RebuildToolbar);

            if (p.RebuildToolbar == 0)
            {
                p.RebuildToolbar = p.SearchFile;
            }

            if (p.SearchFile == 0)
            {
                p.SearchFile = p.RebuildToolbar;
            }

            return p;
        }

        /// <summary>
        /// Lengths of the unit x and y vectors after the linear part, each snapped to exactly 1
        /// when within 1e-5 of it.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public PartitionCollection ExitDevice()
        {
            PartitionCollection[] xy = { new PartitionCollection(1, 0) };
            PartitionCollection[] pq = xy;
            this.PublishReference(pq);
            double x = Math.Sqrt(pq[0].SearchFile * pq[0].SearchFile + pq[0].RebuildToolbar * pq[0].RebuildToolbar);
            if (Math.Abs(1 - x) < 1e-5)
            {
                x = 1;
            }

            PartitionCollection[] st = { new PartitionCollection(0, 1) };
            PartitionCollection[] vw = st;
            this.PublishReference(vw);
            double y = Math.Sqrt(vw[0].SearchFile * vw[0].SearchFile + vw[0].RebuildToolbar * vw[0].RebuildToolbar);
            if (Math.Abs(1 - y) < 1e-5)
            {
                y = 1;
            }
            PartitionCollection p = new PartitionCollection(x, y);
            return p;
        }

        /// <summary>
        /// Overwrites the point's keywordsID and windowAvailable fields with the mapped
        /// coordinates, translation included.
        /// </summary>
        internal void DeleteEditor(PartitionCollection keywordsID)
        {
            double x = this.a * keywordsID.keywordsID + this.c * keywordsID.windowAvailable + this.e;
            double y = this.b * keywordsID.keywordsID + this.d * keywordsID.windowAvailable + this.f;

            keywordsID.keywordsID = x;
            keywordsID.windowAvailable = y;
        }
    }
}
