/*
 * A growable array of doubles used as a stack, with a bottom index that also lets items be taken
 * from the oldest end. top and bottom mark the live range, and Count, the indexer and Roll all
 * work inside it. Pop and PopBottom reset both indices once the range empties, so the array is
 * reused from slot 0. On an empty stack, Peek and Pop either throw or return 0, depending on the
 * constructor flag.
 */
namespace evmelix_symbol001 {
    internal class DoubleStack {
        private bool ignoreUnderflow;
        private double[] items;
        /// <summary>
        /// top is the index of the newest item (-1 when empty); bottom is the oldest live item and
        /// is advanced by PopBottom.
        /// </summary>
        private int top;
        private int bottom;

        public DoubleStack() : this(128) {
        }

        public DoubleStack(int capacity) : this(capacity, false) {
        }

        public DoubleStack(int capacity, bool ignoreUnderflow) {
            items = new double[capacity];
            top = -1;
            bottom = 0;
            this.ignoreUnderflow = ignoreUnderflow;
        }

        public int Count {
            get {
                return top - bottom + 1;
            }
        }

        public void Push(double value) {
            // When full, the array grows by a fixed 128 slots and keeps the old contents in place,
            // including slots already passed by PopBottom.
            if (top >= items.Length - 1) {
                double[] grown = new double[items.Length + 128];
                System.Array.Copy((System.Array)items, 0, (System.Array)grown, 0, items.Length);
                items = grown;
            }

            top++;
            items[top] = value;
        }

        public double Peek() {
            if (Count == 0) {
                if (ignoreUnderflow) {
                    return 0d;
                }
                else {
                    throw new System.InvalidOperationException("Invalid pop operation. Stack is empty.");
                }
            }

            return items[top];
        }

        public double Pop() {
            if (Count == 0) {
                if (ignoreUnderflow) {
                    return 0d;
                }
                else {
                    throw new System.InvalidOperationException("Invalid pop operation. Stack is empty.");
                }
            }

            double value = items[top];
            top--;
            if (Count == 0) {
                Clear();
            }

            return value;
        }

        /// <summary>
        /// Takes the oldest item; unlike Pop, it throws on an empty stack whatever ignoreUnderflow
        /// says.
        /// </summary>
        public double PopBottom() {
            double value = 0d;
            if (Count == 0) {
                throw new System.InvalidOperationException("Invalid pop operation. Stack is empty.");
            }

            value = items[bottom];
            bottom++;
            if (Count == 0) {
                Clear();
            }

            return value;
        }

        public void Clear() {
            top = -1;
            bottom = 0;
        }

        /// <summary>
        /// Index 0 is the oldest live item, not array slot 0.
        /// </summary>
        public double this[int index] {
            get {
                return items[index + bottom];
            }
        }

        /// <summary>
        /// Rotates the top count items by shift places toward the top, wrapping around. With a b c
        /// and c on top, Roll(3, 1) gives c a b and Roll(3, -1) gives b c a; a shift that is a
        /// multiple of count changes nothing and returns early.
        /// </summary>
        public void Roll(int count, int shift) {
            if (count == 0 || shift == 0 || shift % count == 0) {
                return;
            }

            shift %= count;
            double[] rolled = new double[count];
            if (shift > 0) {
                int target = shift;
                for (int i = 0; i < count; i++) {
                    rolled[target] = items[top - count + 1 + i];
                    target++;
                    if (target >= rolled.Length) {
                        target = 0;
                    }
                }
            }
            else {
                int target = rolled.Length + shift - 1;
                for (int i = count - 1; i >= 0; i--) {
                    rolled[target] = items[top - (count - 1 - i)];
                    target--;
                    if (target < 0) {
                        target = rolled.Length - 1;
                    }
                }
            }

            System.Array.Copy((System.Array)rolled, 0, (System.Array)items, top - rolled.Length + 1, rolled.Length);
        }
    }
}
