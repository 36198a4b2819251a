using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System;
using GARSALIX.Components.EvmeLix;
using GARSALIX.Components.EvmeLix.Forms;
using GARSALIX.Components.EvmeLix.Interactive;
using GARSALIX.Components.EvmeLix.Annotations;
using GARSALIX.Components.EvmeLix.PInvoke;

namespace GARSALIX.Components.EvmeLix.Forms
{
	class PDFFormTextBox : PDFFormControl, IPDFFormTextBox
	{
		double m_LineHeightRatio;
		int m_ScrollPos;
		int m_TextIndex;
		int m_SelectionBegin;
		int m_SelectionLength;
		double[] m_TextCellSizes;
		double m_LineEndsYPos;
		List<string> m_TextLines;
		List<List<double>> m_BufferLines;
		List<double> m_LineEnds;

		public PDFFormTextBox()
		{
			//New buffer
			_TextBuffer = new StringBuilder();
			m_TextLines = new List<string>();
			//First scroll bar
			m_ScrollPos = 0;
			//Text index
			m_TextIndex = 0;
			//Shift select
			m_SelectionBegin = 0;
			m_SelectionLength = 0;
			//Line height
			m_LineHeightRatio = 1.2f;
			//Compute lines
			UpdateLines();
			//Compute cell sizes
			m_TextCellSizes = new double[] { 2.0 };
			//Init buffer lines
			m_BufferLines = new List<List<double>>();
			m_BufferLines.Add(new List<double>());
			m_BufferLines[0].Add(0.0);
			//Line ends
			m_LineEnds = new List<double>();
			//Cursor style
			Cursor = Cursors.IBeam;
			//Set IME mode
			this.ImeMode = ImeMode.Inherit;
		}

		private event EventHandler<PDFFormControlEventArgs> _ControlExit;
		public event EventHandler<PDFFormControlEventArgs> ControlExit
		{
			add
			{
				_ControlExit += value;
			}
			remove
			{
				_ControlExit -= value;
			}
		}

		public PDFTextBoxField Field
		{
			get
			{
				return this.FieldWidget.Field as PDFTextBoxField;
			}
		}
		bool m_Multiline;
		public bool Multiline
		{
			get
			{
				return m_Multiline;
			}
			set
			{
				m_Multiline = value;
			}
		}

		[DllImport("user32.dll")]
		public static extern int CreateCaret(IntPtr hWnd, IntPtr hBitmap, int nWidth, int nHeight);
		[DllImport("user32.dll")]
		public static extern int ShowCaret(IntPtr hWnd);
		[DllImport("user32.dll")]
		public static extern int SetCaretPos(int X, int Y);
		[DllImport("user32.dll")]
		public static extern int HideCaret(IntPtr hWnd);
		[DllImport("user32.dll")]
		public static extern int DestroyCaret();
		[DllImport("user32.dll")]
		public static extern short GetKeyState(short nVirtKey);

		public int MaxVisibleLines
		{
			get
			{
				int lineCount = (int)(LogicalSize.Height / LineHeight);
				if (lineCount <= 0)
				{
					return 1;
				}
				return lineCount;
			}
		}

		public override string Text
		{
			get
			{
				return _TextBuffer.ToString();
			}
			set
			{
				_TextBuffer.Remove(0, _TextBuffer.Length);
				_TextBuffer.Append(value);
				UpdateLines();
				Refresh();
			}
		}

		StringBuilder _TextBuffer;
		public StringBuilder TextBuffer
		{
			get
			{
				return _TextBuffer;
			}
		}

		public double TextBaseline
		{
			get
			{
				double baseLine = 0;
				//Multiline?
				if (m_Multiline)
				{
					//Top aligned
					baseLine = this.LogicalSize.Height - 2 - LineHeight;
				}
				else
				{
					//Center vertically
					double textHeight = PDFFont.CapHeight;
					if (textHeight < 100)
					{
						textHeight = PDFFont.Ascent;
					}
					//Compute height
					baseLine = (this.LogicalSize.Height - textHeight * FontSize / 1000) / 2;
				}
				//Deal with negative baseline
				if (baseLine < 0)
				{
					baseLine = 1;
				}
				return baseLine;
			}
		}

		/// <summary>
		/// Get the height of a line in user space
		/// </summary>
		public double LineHeight
		{
			get
			{
				//Return adjusted font size
				return FontSize * m_LineHeightRatio; 
			}
		}

		/// <summary>
		/// Get the height of a line in device space
		/// </summary>
		public int ScreenLineHeight
		{
			get
			{
				return (int)(LineHeight * ScaleFactor * Dpi / 72 + 0.5);
			}
		}

		/// <summary>
		/// Invoked when the control gots focus.
		/// Here the caret is displayed.
		/// </summary>
		/// <param name="e">Returned event arguments</param>
		protected override void OnGotFocus(EventArgs e)
		{
			//Init the caret and show it
			int caretWidth = 1;
			int caretHeight = ScreenLineHeight;
			int relRotation = RelativeRotation;
			//Take rotation into account
			if (relRotation == 90 || relRotation == 270)
			{
				caretWidth = ScreenLineHeight;
				caretHeight = 1;
			}
			CreateCaret(this.Handle, IntPtr.Zero, caretWidth, caretHeight);
			ShowCaret(this.Handle);
			UpdateLineHeight();
			//Simulate Left arrow key
			KeyEventArgs keyArgs = new KeyEventArgs(Keys.Left);
			this.OnKeyDown(keyArgs);
			base.OnGotFocus(e);
		}

		/// <summary>
		/// Removes the caret from the screen when the control loses the focus.
		/// </summary>
		/// <param name="e">Returned event arguments</param>
		protected override void OnLostFocus(EventArgs e)
		{
			DestroyCaret();
			if (_ControlExit != null)
			{
				_ControlExit.Invoke(this, new PDFFormControlEventArgs(false, false, new Point(0, 0)));
			}
			base.OnLostFocus(e);
		}

		/// <summary>
		/// Doulbe click selects all text.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			SelectAllText();
			base.OnMouseDoubleClick(e);
		}

		/// <summary>
		/// Mouse pressed on the control.
		/// Set the text cursor position.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			//Convert the given point to user space
			double mouseX = e.X / (ScaleFactor * Dpi) * 72;
			double mouseY = (Height - e.Y) / (ScaleFactor * Dpi) * 72;
			//Get line containing point
			int lIndex = -1;
			for (int i = 0; i < m_LineEnds.Count; i++)
			{
				if (m_LineEnds[i] != -1 && 
					mouseY >= m_LineEnds[i] &&
					mouseY < (m_LineEnds[i] + LineHeight))
				{
					lIndex = i;
					break;
				}
			}
			//If no line was found assume that the user clicked in front or after field
			if (lIndex == -1)
			{
				//Starting baseline
				if (m_LineEnds[m_LineEnds.Count - 1] > mouseY)
				{
					lIndex = m_LineEnds.Count - 1;
				}
				//Ending baseline
				else
				{
					lIndex = m_ScrollPos;
				}
			}
			//Get cell index
			int cIndex = -1;
			List<double> line = m_BufferLines[lIndex - m_ScrollPos];
			for (int i = 0; i < line.Count - 1; i++)
			{
				if (mouseX >= line[i] && mouseX < line[i + 1])
				{
					cIndex = i;
					break;
				}
			}
			//If no cell has been found assume that the user clicked on left or right side of control
			if (cIndex == -1)
			{
				//Last cell
				if (line[line.Count - 1] < mouseX)
				{
					//Get the last index
					cIndex = line.Count - 1;
					//Check line break
					if (lIndex < (m_TextLines.Count - 1))
					{
						if (cIndex > 0)
						{
							cIndex--;
						}
					}
				}
				//First cell
				else
				{
					cIndex = 0;
				}
			}
			//Compute text index
			m_TextIndex = 0;
			for (int i = 0; i < lIndex; i++)
			{
				m_TextIndex += m_TextLines[i].Length;
			}
			m_TextIndex += cIndex;
			//Update position
			Point screenPoint = GetScreenPosition();
			SetCaretPos(screenPoint.X, screenPoint.Y);
			base.OnMouseDown(e);
		}

		protected override void ShowPopupMenu(bool displayPropertiesDialog)
		{
			//Only if the field widget is selected
			bool selected = PageView.IsWidgetSelected(FieldWidget);
			if (!selected)
			{
				return;
			}
			DestroyCaret();
			if (_ControlExit != null)
			{
				_ControlExit.Invoke(this, new PDFFormControlEventArgs(true, displayPropertiesDialog, new Point(0, 0)));
			}
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData)
			{
				case Keys.Right:
				case Keys.Left:
				case Keys.Up:
				case Keys.Down:
					return true;
				default:
					return base.IsInputKey(keyData);
			}
		}

		/// <summary>
		/// Key pressed on the ctrol.
		/// Actualy the user just inputs text here.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Both GetKeyState calls read the keyboard at the moment this message is handled; only
			// the Control key's state is used, and the high bit (0x8000) being set means the key
			// is down.
			int state = GetKeyState((short)Keys.ControlKey);
			GetKeyState((short)Keys.C);
			bool ctrlDown = (state & 0x8000) == 0x8000;
			// A typed character replaces the selection, but a Ctrl combination leaves the
			// selection alone, so Ctrl+C, Ctrl+V and Ctrl+X can use it in OnKeyDown.
			if (m_SelectionLength != 0 && !ctrlDown)
			{
				// A negative length means the selection was extended leftwards from
				// m_SelectionBegin; swapping to begin+length and a positive length gives the range
				// StringBuilder.Remove expects. For example, begin 5 and length -3 become begin 2
				// and length 3.
				if (m_SelectionLength < 0)
				{
					m_SelectionBegin += m_SelectionLength;
					m_SelectionLength = -m_SelectionLength;
				}
				TextBuffer.Remove(m_SelectionBegin, m_SelectionLength);
				m_TextIndex = m_SelectionBegin;
				m_SelectionBegin = 0;
				m_SelectionLength = 0;
			}
			//Some keys are not in font set
			bool allowedKey = e.KeyChar >= ' '
				|| ((m_Multiline == true)
					&& (e.KeyChar == '\r' || e.KeyChar == '\n'));
			// A MaxLength of zero or less means no limit. Otherwise a key is accepted only while
			// the buffer is shorter than the limit.
			allowedKey = allowedKey
				&& (
					(Field.MaxLength <= 0)
					|| (Field.MaxLength > 0 && TextBuffer.Length < Field.MaxLength)
				);
			//Single line?
			if (!Field.Multiline && !Field.ScrollLongText)
			{
				string measureStr = _TextBuffer.ToString() + e.KeyChar;
				//Check for a too long field
				if (this.FieldWidget.Font.MeasureString(measureStr) > this.LogicalSize.Width - 2)
				{
					allowedKey = false;
				}
			}
			//Allowed key?
			if (allowedKey)
			{
				//Insert key
				TextBuffer.Insert(m_TextIndex, e.KeyChar);
				//Jump on line
				m_TextIndex++;
				//Rebuild some internals
				int oldLineWidth = m_TextLines.Count;
				UpdateLines();
				int lineWidth = m_TextLines.Count;
				//Line break inserted?
				if (m_Multiline && oldLineWidth != lineWidth)
				{
					//Adjust view
					Point location = GetTextCursorLocation();
					// When the caret lands on the first row below the visible window, the view
					// scrolls down by one line so the caret stays visible.
					if (m_ScrollPos + MaxVisibleLines == location.Y)
					{
						//More text
						m_ScrollPos++;
					}
				}
				//Update bitmap
				Bitmap buffer = new Bitmap(1, 1, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				Graphics graphics = Graphics.FromImage(buffer);
				PaintText(graphics);
				graphics.Dispose();
				buffer.Dispose();
				//Position caret
				Point screenPoint = GetScreenPosition();
				CorrectTextCursorLocation(ref screenPoint);
				Graphics device = CreateGraphics();
				PaintField(device);
				device.Dispose();
			}
			//Update value
			this.Field.Value = this.TextBuffer.ToString();
			base.OnKeyPress(e);
		}

		/// <summary>
		/// A key was pressed.
		/// Here the cursor key is checked and the new cursor position is computed.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Keys not in this list produce characters and are handled by OnKeyPress. Returning
			// early here keeps them from moving the caret twice.
			if (!(e.KeyCode == Keys.Left ||
				 e.KeyCode == Keys.Right ||
				 e.KeyCode == Keys.Up ||
				 e.KeyCode == Keys.Down ||
				 e.KeyCode == Keys.Home ||
				 e.KeyCode == Keys.End ||
				 e.KeyCode == Keys.Delete ||
				 e.KeyCode == Keys.Back ||
				 e.KeyCode == Keys.C ||
				 e.KeyCode == Keys.V ||
				 e.KeyCode == Keys.X))
			{
				return;
			}
			//Some flags for updating
			bool newBitmap = false;
			bool newLineBreaks = false;
			bool repaint = true;
			//Get shift
			bool shiftDown = e.Shift;
			//Validate key
			switch (e.KeyCode)
			{
				case Keys.Left:
					//Check for valid position
					if (m_TextIndex > 0)
					{
						//Shift down?
						if (shiftDown)
						{
							//Create new intervall?
							if (m_SelectionLength == 0)
							{
								m_SelectionBegin = m_TextIndex;
							}
							// The selection is anchored at the caret when it starts; after that,
							// each Shift+Left shrinks the signed length, so the sign records which
							// way it extends.
							m_SelectionLength--;
							newBitmap = true;
						}
						else
						{
							if (m_SelectionLength != 0)
							{
								m_SelectionLength = 0;
								m_SelectionBegin = 0;
								newBitmap = true;
							}
						}
						//Jump size
						m_TextIndex--;
					}
					break;
				case Keys.Right:
					//Check for valid position
					if (m_TextIndex < TextBuffer.Length)
					{
						//Shift down?
						if (shiftDown)
						{
							if (m_SelectionLength == 0)
							{
								m_SelectionBegin = m_TextIndex;
							}
							m_SelectionLength++;
							newBitmap = true;
						}
						else
						{
							if (m_SelectionLength != 0)
							{
								m_SelectionLength = 0;
								m_SelectionBegin = 0;
								newBitmap = true;
							}
						}
						//Jump
						m_TextIndex++;
					}
					break;
				case Keys.Up:
					//Check for valid position
					if (m_Multiline)
					{
						Point textLocation = GetTextCursorLocation();	//Get vertical text location
						//Check up border
						if (textLocation.Y > 0)
						{
							int textIndex = m_TextIndex;
							//Select intervall?
							if (shiftDown && m_SelectionLength == 0)
							{
								m_SelectionBegin = m_TextIndex;
							}
							//Compute new index
							m_TextIndex = 0;
							for (int i = 0; i < textLocation.Y - 1; i++)
							{
								m_TextIndex += m_TextLines[i].Length;
							}
							// When the column is past the end of the line above, the caret moves
							// to that line's last character rather than past it, so it does not
							// wrap onto the current line. With 0-based column X and an above-line
							// length L, the caret goes to column L-1 when X is at least L.
							if (textLocation.X >= m_TextLines[textLocation.Y - 1].Length)
							{
								m_TextIndex += m_TextLines[textLocation.Y - 1].Length - 1;
							}
							else
							{
								m_TextIndex += textLocation.X;
							}
							//Adjust view
							if (textLocation.Y <= m_ScrollPos)
							{
								m_ScrollPos--;
								newLineBreaks = true;
							}
							//Shift down?
							if (shiftDown)
							{
								// The selection grows by the signed distance the caret moved,
								// keeping begin+length equal to the caret position.
								int delta = textIndex - m_TextIndex;
								m_SelectionLength -= delta;
								newBitmap = true;
							}
							else
							{
								if (m_SelectionLength != 0)
								{
									m_SelectionLength = 0;
									m_SelectionBegin = 0;
									newBitmap = true;
								}
							}
						}
						else
						{
							repaint = false;
						}
					}
					break;
				case Keys.Down:
					//Check for valid position
					if (m_Multiline)
					{
						Point textLocation = GetTextCursorLocation();	//Get vertical text location
						//Check down border
						if (textLocation.Y < m_TextLines.Count - 1)
						{
							int textIndex = m_TextIndex;
							//Select intervall?
							if (shiftDown && m_SelectionLength == 0)
							{
								m_SelectionBegin = m_TextIndex;
							}
							//Compute new index
							m_TextIndex = 0;
							// The loop runs through the current row inclusively, so the index
							// starts at the beginning of the next row.
							for (int i = 0; i <= textLocation.Y; i++)
							{
								m_TextIndex += m_TextLines[i].Length;
							}
							if (textLocation.X >= m_TextLines[textLocation.Y + 1].Length)
							{
								m_TextIndex += m_TextLines[textLocation.Y + 1].Length - 1;
							}
							else
							{
								m_TextIndex += textLocation.X;
							}
							//Adjust view
							if ((m_ScrollPos + MaxVisibleLines == textLocation.Y + 1))
							{
								m_ScrollPos++;
								newLineBreaks = true;
							}
							//Shift down?
							if (shiftDown)
							{
								int delta = m_TextIndex - textIndex;
								m_SelectionLength += delta;
								newBitmap = true;
							}
							else
							{
								if (m_SelectionLength != 0)
								{
									m_SelectionLength = 0;
									m_SelectionBegin = 0;
									newBitmap = true;
								}
							}
						}
						else
						{
							repaint = false;
						}
					}
					break;
				case Keys.End:
					//Check valid position
					{
						int textIndex = m_TextIndex;
						//Select intervall?
						if (shiftDown && m_SelectionLength == 0)
						{
							m_SelectionBegin = m_TextIndex;
						}
						//Set text index to the line end
						if (m_Multiline)
						{
							Point location = GetTextCursorLocation();
							m_TextIndex = 0;
							for (int i = 0; i <= location.Y; i++)
							{
								m_TextIndex += m_TextLines[i].Length;
							}
							// A wrapped line that ends in a carriage return places the caret
							// before the "\r" and not after it, which would already be the next
							// line.
							if (m_TextLines[location.Y].EndsWith("\r"))
							{
								m_TextIndex--;
							}
						}
						else
						{
							m_TextIndex = TextBuffer.Length;
						}
						//Shift down?
						if (shiftDown)
						{
							int delta = m_TextIndex - textIndex;
							m_SelectionLength += delta;
							newBitmap = true;
						}
						else
						{
							if (m_SelectionLength != 0)
							{
								m_SelectionLength = 0;
								m_SelectionBegin = 0;
								newBitmap = true;
							}
						}
					}
					break;
				case Keys.Home:
					//Check valid position
					{
						int textIndex = m_TextIndex;
						//Select intervall?
						if (shiftDown && m_SelectionLength == 0)
						{
							m_SelectionBegin = m_TextIndex;
						}
						//Set text index to the line begin
						if (m_Multiline)
						{
							Point location = GetTextCursorLocation();
							m_TextIndex = 0;
							for (int i = 0; i < location.Y; i++)
							{
								m_TextIndex += m_TextLines[i].Length;
							}
						}
						else
						{
							m_TextIndex = 0;
						}
						//Shift down?
						if (shiftDown)
						{
							int delta = textIndex - m_TextIndex;
							m_SelectionLength -= delta;
							newBitmap = true;
						}
						else
						{
							if (m_SelectionLength != 0)
							{
								m_SelectionLength = 0;
								m_SelectionBegin = 0;
								newBitmap = true;
							}
						}
					}
					break;
				case Keys.Back:
					//Check for valid position
					if (m_SelectionLength != 0)
					{
						//Normalize
						if (m_SelectionLength < 0)
						{
							m_SelectionBegin += m_SelectionLength;
							m_SelectionLength = -m_SelectionLength;
						}
						TextBuffer.Remove(m_SelectionBegin, m_SelectionLength);
						m_TextIndex = m_SelectionBegin;
						m_SelectionBegin = 0;
						m_SelectionLength = 0;
						newLineBreaks = true;
					}
					else
					{
						if (m_TextIndex > 0)
						{
							TextBuffer.Remove(m_TextIndex - 1, 1);
							m_TextIndex--;
							newLineBreaks = true;
						}
					}
					break;
				case Keys.Delete:
					//Check for valid position
					if (m_SelectionLength != 0)
					{
						//Normalize
						if (m_SelectionLength < 0)
						{
							m_SelectionBegin += m_SelectionLength;
							m_SelectionLength = -m_SelectionLength;
						}
						TextBuffer.Remove(m_SelectionBegin, m_SelectionLength);
						m_TextIndex = m_SelectionBegin;
						m_SelectionBegin = 0;
						m_SelectionLength = 0;
						newLineBreaks = true;
					}
					else
					{
						if (m_TextIndex < TextBuffer.Length)
						{
							TextBuffer.Remove(m_TextIndex, 1);
							newLineBreaks = true;
						}
					}
					break;
				case Keys.C:
					//Check for ctrl
					if (e.Control && m_SelectionLength != 0)
					{
						//Normalize
						if (m_SelectionLength < 0)
						{
							m_SelectionBegin += m_SelectionLength;
							m_SelectionLength = -m_SelectionLength;
						}
						System.Windows.Forms.Clipboard.SetText(this.TextBuffer.ToString().Substring(this.m_SelectionBegin, this.m_SelectionLength), System.Windows.Forms.TextDataFormat.UnicodeText);
					}
					break;
				case Keys.V:
					//Check for ctrl
					if (e.Control)
					{
						if (m_SelectionLength != 0)
						{
							//Normalize
							if (m_SelectionLength < 0)
							{
								m_SelectionBegin += m_SelectionLength;
								m_SelectionLength = -m_SelectionLength;
							}
							TextBuffer.Remove(m_SelectionBegin, m_SelectionLength);
							m_TextIndex = m_SelectionBegin;
						}
						string pasteText = Clipboard.GetText();
						if (pasteText != null && pasteText.Length > 0)
						{
							int length = pasteText.Length;
							// The paste is truncated to the room left under MaxLength. The buffer
							// length used here is the length after any selection was removed.
							if (Field.MaxLength > 0)
							{
								length = Math.Min(Field.MaxLength - TextBuffer.Length, pasteText.Length);
							}
							this.TextBuffer.Insert(m_TextIndex, pasteText.Substring(0, length));
							m_TextIndex += length;
						}
						// Line breaks are recomputed after Ctrl+V even when the clipboard was
						// empty, because a selection may still have been deleted.
						newLineBreaks = true;
						m_SelectionBegin = 0;
						m_SelectionLength = 0;
					}
					break;
				case Keys.X:
					//Check for ctrl
                    if (e.Control && m_SelectionLength != 0)
                    {
                        //Normalize
                        if (m_SelectionLength < 0)
                        {
                            m_SelectionBegin += m_SelectionLength;
                            m_SelectionLength = -m_SelectionLength;
                        }
                        System.Windows.Forms.Clipboard.SetText(this.TextBuffer.ToString().Substring(this.m_SelectionBegin, this.m_SelectionLength), System.Windows.Forms.TextDataFormat.UnicodeText);
                        TextBuffer.Remove(m_SelectionBegin, m_SelectionLength);
                        m_TextIndex = m_SelectionBegin;
                        newLineBreaks = true;
                        m_SelectionBegin = 0;
                        m_SelectionLength = 0;
                    }
					break;
			}
			//Update value
			this.Field.Value = this.TextBuffer.ToString();
			//Lines changed?
			if (newLineBreaks)
			{
				UpdateLines();
				int lineWidth = m_TextLines.Count;
				//Adjust scroll position
				Point textPos = GetTextCursorLocation();
				// The scroll position is clamped so the caret row is visible and the window never
				// goes past the last line or above zero. For example, caret row 6, 4 visible lines
				// and 8 lines in all give Max(0, Min(3, 4)) = 3.
				m_ScrollPos = Math.Max(0, Math.Min(textPos.Y - MaxVisibleLines + 1, lineWidth - MaxVisibleLines));
				Bitmap buffer = new Bitmap(1, 1, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
				Graphics graphics = Graphics.FromImage(buffer);
				PaintText(graphics);
				graphics.Dispose();
				buffer.Dispose();
			}
			//Position caret
			Point screenPoint = GetScreenPosition();
			if (newLineBreaks)
			{
				//Recompute line metrics
				UpdateLineHeight();
			}
			if (repaint || newBitmap || newLineBreaks)
			{
				CorrectTextCursorLocation(ref screenPoint);
				Graphics device = CreateGraphics();
				PaintField(device);
				device.Dispose();
			}
			// The base handler is OnKeyUp rather than OnKeyDown.
			base.OnKeyUp(e);
		}

		/// <summary>
		/// Invoked when the control gots repainted.
		/// </summary>
		/// <param name="e">PageEvent arguments</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			PaintField(e.Graphics);
		}

		/// <summary>
		/// Paint the lines containing the text
		/// </summary>
		/// <param name="graphics"></param>
		private void PaintField(Graphics graphics)
		{
			//Avoid GDI faults
			if (Width == 0 || Height == 0)
			{
				return;
			}
			// The field is drawn into an off-screen bitmap first and then copied in one step, so
			// the text and border do not flicker while typing.
			Bitmap buffer = new Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			//Use, dpi for annotation generation
			buffer.SetResolution(graphics.DpiX * (float)ScaleFactor, graphics.DpiY * (float)ScaleFactor);
			//Paint field
			Graphics bufferGraphics = Graphics.FromImage(buffer);
			bufferGraphics.Clear(this.BackColor);
            if (FieldWidget.RawAnnotation.Entry("/Subtype", "") == "/FreeText")
            {
                // Draw Free Text form field border
                bufferGraphics.DrawRectangle(SystemPens.WindowText, 0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
            }
			bufferGraphics.SmoothingMode = SmoothingMode.AntiAlias;
			bufferGraphics.PageUnit = GraphicsUnit.Point;
			// Drawing from here on happens in the field's unrotated logical space; TransformHelper
			// rotates it to match the page.
			TransformHelper.Transform(0, 0, LogicalSize.Width, LogicalSize.Height, RelativeRotation, bufferGraphics);
			//Draw border
			Color borderColor = BorderColor;
			double borderWidth = BorderWidth;
			if (!borderColor.Equals(Color.Empty) && borderWidth > 0)
			{
				//Create pen
				Pen pen = new Pen(borderColor, (float)(borderWidth));
				//Draw rectangle
				bufferGraphics.DrawRectangle(pen, (float)borderWidth / 2, (float)borderWidth / 2, LogicalSize.Width - (float)borderWidth, LogicalSize.Height - (float)borderWidth);
				//Clean up
				pen.Dispose();
			}
			//Paint content
			PaintText(bufferGraphics);
			graphics.DrawImage(buffer, 0, 0, Width, Height);
			bufferGraphics.Dispose();
			buffer.Dispose();
		}

		/// <summary>
		/// Paint text.
		/// </summary>
		/// <param name="graphics"></param>
		private void PaintText(Graphics graphics)
		{
			//Clear cursor informations
			m_LineEnds.Clear();
			m_BufferLines.Clear();
			//Init some variables
			double baseLine = TextBaseline;
			//Set starting points
			double baseX = m_TextCellSizes[0] * 72 / (this.ScaleFactor * this.Dpi);
			graphics.TranslateTransform((float)baseX, (float)baseLine, System.Drawing.Drawing2D.MatrixOrder.Prepend);
			//Compute bounding box
			int bIndex = m_ScrollPos + MaxVisibleLines;
			//Check for last line
			if (bIndex > m_TextLines.Count)
			{
				bIndex = m_TextLines.Count;
			}
			int sIndex = 0;
			//Iterate over lines
			for (int i = 0; i < bIndex; i++)
			{
				//Check visible?
				if (i >= m_ScrollPos)
				{
					//Save current baseline
					m_LineEnds.Add(baseLine);
					m_BufferLines.Add(new List<double>());
					//Render text
					PaintLine(graphics, i - m_ScrollPos, m_TextLines[i], sIndex);
					//Set y position
					if (i + 1 < m_TextCellSizes.Length)
					{
						//Get width of last cell
						baseX -= (m_TextCellSizes[i + 1] * 72 / (this.ScaleFactor * this.Dpi));
						//Go to next line
						graphics.TranslateTransform(0, (float)-LineHeight, System.Drawing.Drawing2D.MatrixOrder.Prepend);
						baseLine -= LineHeight;	//Advance to next line
					}
				}
				else
				{
					//Add invisible line
					m_LineEnds.Add(-1.0);
				}
				// sIndex is the buffer index of the first character on line i, so the selection
				// can be tested in buffer coordinates.
				sIndex += m_TextLines[i].Length;
			}
		}

		/// <summary>
		/// Paint a single text line that contains no returns.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="lineIndex">Line index</param>
		/// <param name="curLine">Text to paint</param>
		/// <param name="rangeIndex">Range index</param>
		/// <remarks>
		/// The text is painted into the current coordinate system. The starting point is (0, 0).
		/// </remarks>
		private void PaintLine(Graphics graphics, int lineIndex, string curLine, int rangeIndex)
		{
			GraphicsPath path = null;
			GraphicsPath pathSelected = null;
			GraphicsPath pathUnselected = null;
			GraphicsPath pathActive = null;

			double selectedPathWidth = 0;
			double unselPathWidth = 0;
			double charWidth = 0;
			double charOffset = 0.0;
			double fontScaling = 1000;
			// Each entry is a right edge of a character cell, with the leftmost x first, so the
			// list holds one entry more than the line has printable characters.
			List<double> charPositionsCurrentLine = m_BufferLines[lineIndex];

			for (int i = 0; i < curLine.Length; i++)
			{
				//Get char width
				charWidth = PDFFont.Rasterizer.GetWidth(curLine[i]);
				//From base 14 font?
				int charIndex = (int)curLine[i];
				// When the rasterizer reports no width, the font's Widths table is used for
				// character codes it covers.
				if (charWidth == 0 && charIndex < PDFFont.Widths.Length)
				{
					//Take width from font
					charWidth = PDFFont.Widths[charIndex];
				}
				charWidth /= PDFFont.Rasterizer.FontMatrixScaling;
				//Paint char if valid
				if (curLine[i] >= ' ')
				{
					//Get path
					System.Drawing.Drawing2D.GraphicsPath charPath = PDFFont.Rasterizer.GetPath(curLine[i]);
					//Paint selection
					if (IsTextSelected(i + rangeIndex))
					{
						//Width of the unselected path in front of the first selected char
						if (path != null && selectedPathWidth == 0)
						{
							RectangleF pathRect = path.GetBounds();
							selectedPathWidth = pathRect.Width;
						}
						//First selected path?
						if (pathSelected == null)
						{
							pathSelected = new GraphicsPath();
						}
						AddPath(pathSelected, charPath, charOffset / PDFFont.Rasterizer.ScaleFactor);
						pathActive = pathSelected;
					}
					//Paint unselected
					else
					{
						//Not on selection
						if (pathSelected == null)
						{
							if (path == null)
							{
								path = new GraphicsPath();
							}
							AddPath(path, charPath, charOffset / PDFFont.Rasterizer.ScaleFactor);
							pathActive = path;
						}
						else
						{
							if (unselPathWidth == 0)
							{
								unselPathWidth = pathSelected.GetBounds().Width;
							}
							//First unselected path?
							if (pathUnselected == null)
							{
								pathUnselected = new GraphicsPath();
							}
							AddPath(pathUnselected, charPath, charOffset / PDFFont.Rasterizer.ScaleFactor);
							pathActive = pathUnselected;
						}
					}
					//Compute text position
					RectangleF activePathRect = pathActive.GetBounds();

					//Leftmost position
					if (i == 0)
					{
						charPositionsCurrentLine.Add((double)activePathRect.X);
					}
					//Text may not be on zero position
					//right position
					if (charPath != null)
					{
						// A glyph's right edge is the running width of earlier path groups plus
						// the bounds of the group being filled. Bounds include only drawn
						// outlines, so glyphs with no path use the advance width instead.
						charPositionsCurrentLine.Add(selectedPathWidth + unselPathWidth + (double)activePathRect.Width);
					}
					else
					{
						charPositionsCurrentLine.Add(charPositionsCurrentLine[charPositionsCurrentLine.Count - 1] + (charWidth / PDFFont.Rasterizer.ScaleFactor));
					}
				}
				else
				{
					//At least current pos
					double lastPos = 0.0f;
					if (charPositionsCurrentLine.Count > 0)
					{
						lastPos = charPositionsCurrentLine[charPositionsCurrentLine.Count - 1];
					}
					// Control characters such as "\r" take up no width and repeat the last
					// position, so the cell count still matches the character count.
					charPositionsCurrentLine.Add(lastPos / PDFFont.Rasterizer.ScaleFactor);
					charWidth = 0;
				}
				charOffset += charWidth;
			}
			//Scale	non selected objects to target glyph space
			double pathScale = FontSize / fontScaling * PDFFont.Rasterizer.ScaleFactor;
			Matrix matrix = new Matrix((float)pathScale, 0.0f, 0.0f, (float)pathScale, 0.0f, 0.0f);
			//Scale selected pathes
			if (path != null)
			{
				path.Transform(matrix);
				path.FillMode = FillMode.Winding;
			}
			if (pathUnselected != null)
			{
				pathUnselected.Transform(matrix);
				pathUnselected.FillMode = FillMode.Winding;
			}
			if (pathSelected != null)
			{
				pathSelected.Transform(matrix);
				pathSelected.FillMode = FillMode.Winding;
			}
			//Scale line cells
			if (charPositionsCurrentLine.Count > 0)
			{
				for (int i = 0; i < charPositionsCurrentLine.Count; i++)
				{
					charPositionsCurrentLine[i] = charPositionsCurrentLine[i] * pathScale;
				}
			}
			else
			{
				// An empty line still needs one entry, so caret lookups at column 0 have a
				// position.
				charPositionsCurrentLine.Add(0.0);
			}
			//Create brush
			SolidBrush brush = new SolidBrush(this.ForeColor);
			if (path != null)
			{
				graphics.FillPath(brush, path);
				path.Dispose();
			}
			if (pathSelected != null)
			{
				// The selected text is painted as highlight text over a highlight rectangle
				// covering the selected glyph bounds.
				graphics.FillRectangle(SystemBrushes.Highlight, pathSelected.GetBounds());
				graphics.FillPath(SystemBrushes.HighlightText, pathSelected);
				pathSelected.Dispose();
			}
			if (pathUnselected != null)
			{
				graphics.FillPath(brush, pathUnselected);
				pathUnselected.Dispose();
			}
			//Clean up
			brush.Dispose();
		}

		/// <summary>
		/// This functions adds the subpathes from the line to the global line
		/// It also offsets the new parts when required
		/// </summary>
		private void AddPath(GraphicsPath globalLine, GraphicsPath lineSegment, double offset)
		{
			if (lineSegment == null || lineSegment.PointCount == 0)
			{
				return;
			}
			//Offset the mach glyph
			Matrix offsetMatrix = new Matrix(1.0f, 0.0f, 0.0f, 1.0f, (float)offset, 0.0f);
			// The glyph path is shared, so it is shifted for the copy and shifted back afterwards,
			// leaving it as it was for later use.
			lineSegment.Transform(offsetMatrix);
			//Add the glyph to the path
			globalLine.AddPath(lineSegment, false);
			//Transform back
			offsetMatrix = new Matrix(1.0f, 0.0f, 0.0f, 1.0f, (float)-offset, 0.0f);
			lineSegment.Transform(offsetMatrix);
		}

		/// <summary>
		/// Update lines.
		/// </summary>
		private void UpdateLines()
		{
			//Count lines for detecting changes
			int lineCount = m_TextLines.Count;
			//Create lines
			m_TextLines.Clear();
			//Deal with multiline
			if (m_Multiline)
			{
				// The wrap width leaves 2 units of padding plus the border on both sides.
				m_TextLines = PDFFont.GetStringArray(TextBuffer.ToString(), LogicalSize.Width - 2f - 2f * BorderWidth, FontSize);
				//Lines have changed?
				if (lineCount != m_TextLines.Count)
				{
					UpdateLineHeight();
				}
			}
			else
			{
				m_TextLines.Add(TextBuffer.ToString());
			}
		}

		/// <summary>
		/// Update line height
		/// </summary>
		private void UpdateLineHeight()
		{
			m_TextCellSizes = new double[m_TextLines.Count];
			// The left inset is 2 units without a border, otherwise 1 unit past the border width.
			double height = (BorderWidth == 0) ? 2 : 1 + BorderWidth;
			//Use the same starting point for each line
			for (int i = 0; i < m_TextCellSizes.Length; i++)
			{
				m_TextCellSizes[i] = (int)(72.0 * height / (this.ScaleFactor * this.Dpi) + 0.5);
			}
			//Compute vertical jump
            double textBaseline = this.LogicalSize.Height - (TextBaseline + LineHeight);
            m_LineEndsYPos = (int)(textBaseline * this.ScaleFactor * this.Dpi / 72.0 + 0.5);
		}

		/// <summary>
		/// Get text cursor location
		/// </summary>
		/// <returns>A point containing the horizontal and vertical position of the text cursor</returns>
		private Point GetTextCursorLocation()
		{
			//Get position
			int location = 0;
			int row = 0;
			for (int i = 0; i < m_TextLines.Count; i++)
			{
				// An index equal to a line's end belongs to the next line, except on the last
				// line; so the caret after a wrapped line shows at the start of the next row.
				if (location + m_TextLines[i].Length >= m_TextIndex)
				{
					row = i;
					//Moved on next row
					if (location + m_TextLines[i].Length == m_TextIndex)
					{
						if (row < m_TextLines.Count - 1)	//Not in last row
						{
							row++;
							location += m_TextLines[i].Length;
						}
					}
					break;
				}
				else
				{
					location += m_TextLines[i].Length;
				}
			}
			int column = m_TextIndex - location;
			return new Point(column, row);
		}

		/// <summary>
		/// Get the location of the caret in client coordinates.
		/// </summary>
		/// <returns></returns>
		private Point GetScreenPosition()
		{
			Point location = GetTextCursorLocation();
			int x = 0; 
			int y = 0;
			if (m_Multiline)
			{
				//Compute vertical caret position
				float caretOffset = (float)((LineHeight - FontSize * PDFFont.Ascent / 1000) * ScaleFactor * Dpi / 72 + 0.5);
				y = (int)caretOffset + (location.Y - m_ScrollPos) * ScreenLineHeight + (int)m_LineEndsYPos;
				//Check for scrolling
				if (y + ScreenLineHeight > Height)
				{
					y = Height - ScreenLineHeight;
				}
			}
			else
			{
				//+2, since -FontSize * PDFFont.Ascent / 1000 cannot be used because of GetHeight computation
				y = (int)((LogicalSize.Height - TextBaseline - LineHeight) * ScaleFactor * Dpi / 72 + 0.5);
			}	
			List<double> line = m_BufferLines[location.Y - m_ScrollPos];
			// Cell positions are relative to line[0], and the per-line device offset from
			// m_TextCellSizes is added to them.
			x = (int)((line[location.X] + line[0]) * ScaleFactor * Dpi / 72 + 0.5) + (int)m_TextCellSizes[location.Y];
			//Check for rotation
			int relRotation = RelativeRotation;
			// The position is mapped from unrotated field space into the rotated control. The
			// ScreenLineHeight term accounts for the caret box turning with the text.
			if (relRotation == 90)
			{
				int exchgTemp = x;
				x = this.Width - y - ScreenLineHeight;
				y = exchgTemp;
			}
			if (relRotation == 180)
			{
				x = this.Width - x;
				y = this.Height - y - ScreenLineHeight;
			}
			if (relRotation == 270)
			{
				int exchgTemp = x;
				x = y;
				y = this.Height - exchgTemp;
			}
			return new Point(x, y);
		}

		/// <summary>
		/// Find the text index corresponding the given device coordinates
		/// and move the caret to the matching position
		/// </summary>
		/// <param name="x">The horizontal device coordinate</param>
		/// <param name="y">The vertical device coordinate</param>
		private void SetTextCursorLocation(int x, int y)
		{
			//Convert the coordinates from current rotation
			int relRotation = RelativeRotation;
			switch (relRotation)
			{
				case 90:
					int exchgTemp = y;
					y = this.Width - x;
					x = exchgTemp;
					break;
				case 180:
					y = this.Height - y;
					x = this.Width - x;
					break;
				case 270:
					int exchgTmp2 = x;
					x = this.Height - y;
					y = exchgTmp2;
					break;
			}
			//Compute vertical position
			int yPos = 0;
			int yIndex = 0;
			if (m_Multiline)
			{
				// The row is clamped to the last line that exists among the visible rows.
				yIndex = y / ScreenLineHeight;
				//Check for last row
				if (yIndex >= m_TextLines.Count - m_ScrollPos)
				{
					yIndex = m_TextLines.Count - m_ScrollPos - 1;
				}
				yPos = ScreenLineHeight * yIndex;
			}
			else
			{
				yPos = (int)((LogicalSize.Height - TextBaseline - LineHeight) * ScaleFactor * Dpi / 72 + 0.5);
			}
			//Compute horizontal position
			int xPos = 0;
			int xIndex = -1;
			List<double> line = m_BufferLines[yIndex];
			for (int i = 0; i < line.Count; i++)
			{
				// The first cell whose right edge reaches x gives the column; if none does, the
				// caret goes after the last character.
				xPos = (int)((line[i] + line[0]) * ScaleFactor * Dpi / 72 + 0.5) + (int)m_TextCellSizes[yIndex + m_ScrollPos];
				if (xPos >= x)
				{
					xIndex = i;
					break;
				}
			}
			//Last character?
			if (xIndex == -1)
			{
				xIndex = line.Count - 1;
			}
			//Reconvert to current rotated view
			if (relRotation == 90)
			{
				int exchgTemp = xPos;
				xPos = Width - yPos - ScreenLineHeight;
				yPos = exchgTemp;
			}
			if (relRotation == 180)
			{
				xPos = Width - xPos;
				yPos = Height - yPos - ScreenLineHeight;
			}
			if (relRotation == 270)
			{
				int exchgTemp = xPos;
				xPos = Width - yPos - ScreenLineHeight;
				yPos = Height - exchgTemp;
			}
			//Move cursor to new position
			SetCaretPos(xPos, yPos);
			//Set new text index
			m_TextIndex = 0;
			for (int i = 0; i < yIndex + m_ScrollPos; i++)
			{
				m_TextIndex += m_TextLines[i].Length;
			}
			m_TextIndex += xIndex;
		}

		/// <summary>
		/// Corrects the text cursor location and updates the text offset if required
		/// Returns true if the device location has been changed
		/// </summary>
		/// <param name="pLocation">Device location (in/out parameter)</param>
		/// <returns>True if location was corrects</returns>
		private bool CorrectTextCursorLocation(ref Point pLocation)
		{
			Point loc = GetTextCursorLocation();
			bool modified = false;
			int relRotation = RelativeRotation;						   
			// When the caret leaves the control, the shared cell offsets slide the text by the
			// overflow, and the caret is pinned to the edge. This gives horizontal scrolling along
			// the text direction for each rotation.
			if(relRotation == 0)
			{
				if (pLocation.X >= (Width - 1))
				{
					for (int i = 0; i < (m_TextCellSizes.Length); i++)
					{
						m_TextCellSizes[i] = m_TextCellSizes[i] + Width - 1 - pLocation.X;
					}
					pLocation.X = Width - 1;
					modified = true;
				}
				if (pLocation.X < 0)
				{
					for (int i = 0; i < (m_TextCellSizes.Length); i++)
					{
						m_TextCellSizes[i] = m_TextCellSizes[i] - pLocation.X;
					}
					pLocation.X = 0;
					modified = true;
				}
			}
			if (relRotation == 90)
			{
				if (pLocation.Y >= Height - 1)
				{
					for (int i = 0; i < (m_TextCellSizes.Length); i++)
					{
						m_TextCellSizes[i] = m_TextCellSizes[i] + Height - 1 - pLocation.Y;
					}
					pLocation.Y = Height - 1;
					modified = true;
				}
				if (pLocation.Y < 0)
				{
					for (int i = 0; i < (m_TextCellSizes.Length); i++)
					{
						m_TextCellSizes[i] = m_TextCellSizes[i] - pLocation.Y;
					}
					pLocation.Y = 0;
					modified = true;
				}
			}
			if (relRotation == 180)
			{
				if (pLocation.X < 0)
				{
					for (int i = 0; i < (m_TextCellSizes.Length); i++)
					{
						m_TextCellSizes[i] = m_TextCellSizes[i] + pLocation.X;
					}
					pLocation.X = 0;
					modified = true;
				}
				if (pLocation.X >= Width - 1)
				{
					for (int i = 0; i < (m_TextCellSizes.Length); i++)
					{
						m_TextCellSizes[i] = m_TextCellSizes[i] - (Width - 1 - pLocation.X);
					}
					pLocation.X = Width - 1;
					modified = true;
				}
			}
			if (relRotation == 270)
			{
				if (pLocation.Y < 0)
				{
					for (int i = 0; i < (m_TextCellSizes.Length); i++)
					{
						m_TextCellSizes[i] = m_TextCellSizes[i] + pLocation.Y;
					}
					pLocation.Y = 0;
					modified = true;
				}
				if (pLocation.Y >= Height - 1)
				{
					for (int i = 0; i < (m_TextCellSizes.Length); i++)
					{ 
						m_TextCellSizes[i] = m_TextCellSizes[i] - (Height - 1 - pLocation.Y);
					}
					pLocation.Y = Height - 1;
					modified = true;
				}
			}
			SetCaretPos(pLocation.X, pLocation.Y);
			return modified;
		}

		protected override void PropertyUpdate()
		{
			this.Multiline = (this.FieldWidget.Field as PDFTextBoxField).Multiline;
			// Set rotation
			FieldRotation = (int)this.FieldWidget.Rotation;
			PageRotation = (int)this.FieldWidget.Page.Rotation;
			// Calculate logical dimension
			if (FieldRotation == 0 || FieldRotation == 180)
				LogicalSize = new SizeF(FieldWidget.Rectangle.Width, FieldWidget.Rectangle.Height);
			else
				LogicalSize = new SizeF(FieldWidget.Rectangle.Height, FieldWidget.Rectangle.Width);
			// Get appearance stream
			AppearanceStreamObject appearance = FieldWidget.ActiveAppearanceObject;
			if (appearance != null)
			{
				// Set appearance matrix
				if (appearance.Dictionary["/Matrix"] != null)
				{
					// The appearance stream's /Matrix is taken as the six-number transform.
					double[] matrix = (appearance.Dictionary["/Matrix"] as PDFArray).ToDoubleArray();
					this.Matrix = new Matrix((float)matrix[0], (float)matrix[1], (float)matrix[2], (float)matrix[3], (float)matrix[4], (float)matrix[5]);
				}
			}
			else
			{
				appearance = AIC.AICreator.AICreate(FieldWidget.RawAnnotation, null, null);
			}
			// font
			PDFFont = GetCurrentFont(FieldWidget.AnnotationObject);
			// Default colors
			this.BackColor = Color.White;
			BorderColor = Color.Empty;
			// Background
			PDFArray color = FieldWidget.RawAnnotation["/C"] as PDFArray;
			if (color != null)
			{
				PDFColor c = null;
				double[] values = color.ToDoubleArray();
				if (values.Length == 1)
				{
					c = new PDFColorGray(values[0]);
				}
				if (values.Length == 3)
				{
					c = new PDFColorRGB(values[0], values[1], values[2]);
				}
				if (values.Length == 4)
				{
					c = new PDFColorCMYK(values[0], values[1], values[2], values[3]);
				}
				// Only color arrays with 1, 3 or 4 components map to gray, RGB or CMYK.
				if (c != null)
				{
					this.BackColor = c.GetColor();
				}
			}
			PDFDictionary mk = FieldWidget.RawAnnotation.Entry("/MK", (PDFDictionary)null) as PDFDictionary;
			if (mk != null)
			{
				// Background color
				PDFArray bgColor = mk["/BG"] as PDFArray;
				if (bgColor != null)
				{
					PDFColor c = null;
					double[] values = bgColor.ToDoubleArray();
					if (values.Length == 1)
					{
						c = new PDFColorGray(values[0]);
					}
					if (values.Length == 3)
					{
						c = new PDFColorRGB(values[0], values[1], values[2]);
					}
					if (values.Length == 4)
					{
						c = new PDFColorCMYK(values[0], values[1], values[2], values[3]);
					}
					if (c != null)
					{
						this.BackColor = c.GetColor();
					}
				}
				// Border color
				PDFArray borderColor = mk["/BC"] as PDFArray;
				if (borderColor != null)
				{
					PDFColor c = null;
					double[] values = borderColor.ToDoubleArray();
					if (values.Length == 1)
					{
						c = new PDFColorGray(values[0]);
					}
					if (values.Length == 3)
					{
						c = new PDFColorRGB(values[0], values[1], values[2]);
					}
					if (values.Length == 4)
					{
						c = new PDFColorCMYK(values[0], values[1], values[2], values[3]);
					}
					if (c != null)
					{
						BorderColor = c.GetColor();
					}
				}
			}
			// Border width
			BorderWidth = 1;
			PDFDictionary bs = FieldWidget.RawAnnotation.Entry("/BS", (PDFDictionary)null) as PDFDictionary;
			if (bs != null)
			{
				BorderWidth = bs.Number("/W", 1);
			}
			// Get default appearance
			string da = FieldWidget.RawAnnotation.Entry("/DA", "");
			// Decide reference to parent if DA empty
			if (da.Length == 0)
			{
				// An empty /DA is inherited by walking up the /Parent chain until a non-empty one
				// is found.
				PDFDictionary parent = FieldWidget.RawAnnotation.Entry("/Parent", (PDFDictionary)null);
				while (parent != null)
				{
					da = parent.Entry("/DA", "");
					if (da.Length > 0)
					{
						break;
					}
					parent = parent.Entry("/Parent", (PDFDictionary)null);
				}
			}
			// Default values
			FontSize = 12;
			if (da.Length > 0)
			{
				// Parse DA
				string[] parts = da.Split(new char[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
				for (int i = 0; i < parts.Length; i++)
				{
					// Font size
					if (parts[i] == "Tf")
					{
						FontSize = Double.Parse(parts[i - 1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
						// Dont allow 0 FontSize
						if (FontSize == 0)
						{
							// A font size of 0 means auto-size in PDF. Here it is replaced with a
							// fixed 10 so the line height does not collapse to zero.
							FontSize = 10;
						}
					}
					// Non stroking Gray
					if (parts[i] == "g")
					{
						double g = Double.Parse(parts[i - 1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
						PDFColorGray grayColor = new PDFColorGray(g);
						this.ForeColor = grayColor.GetColor();
					}
					// Non stroking RGB
					if (parts[i] == "rg")
					{
						// Get color components from DA
						double r = Double.Parse(parts[i - 3], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
						double g = Double.Parse(parts[i - 2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
						double b = Double.Parse(parts[i - 1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
						PDFColorRGB c = new PDFColorRGB(r, g, b);
						this.ForeColor = c.GetColor();

                        if (FieldWidget.RawAnnotation.Entry("/Subtype", "") == "/FreeText")
                        {
                            // Free Text form field border uses the text color
                            this.BorderColor = this.ForeColor;
                        }
					}
					// Non stroking CMYK
					if (parts[i] == "k")
					{
						// Get color components from DA
						double c = Double.Parse(parts[i - 4], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
						double m = Double.Parse(parts[i - 3], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
						double y = Double.Parse(parts[i - 2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
						double k = Double.Parse(parts[i - 1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
						PDFColorCMYK cmykColor = new PDFColorCMYK(c, m, y, k);
						this.ForeColor = cmykColor.GetColor();
					}
				}
			}
			// Check border
			if (BorderColor.Equals(Color.Empty))
			{
				BorderWidth = 0;
			}
			// Display loaded text
			Text = (FieldWidget.Field.Value != null) ? FieldWidget.Field.Value.ToString() : "";
		}

		/// <summary>
		/// Checks if a text index is part of the current text selection
		/// </summary>
		/// <param name="textIndex">Text index</param>
		/// <returns>True of index belongs to selection</returns>
		private bool IsTextSelected(int textIndex)
		{
			bool selected = false;
			if (m_SelectionLength != 0)
			{
				int selBegin = m_SelectionBegin;
				int selLength = m_SelectionLength;
				//Normalize
				if (selLength < 0)
				{
					selLength = -selLength;
					// A negative length runs to the left of begin, giving the range [begin-|len|,
					// begin).
					selBegin -= selLength;
				}
				selected = (textIndex >= selBegin && textIndex < (selBegin + selLength));
			}
			return selected;
		}

		// begin IPDFFormTextBox Members
		public string GetText()
		{
			return Text;
		}
		// end IPDFFormTextBox Members

		internal void SelectAllText()
		{
			m_SelectionBegin = 0;
			m_SelectionLength = this.Text.Length;
			Refresh();
		}
	}
}
