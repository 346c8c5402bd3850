/*
 * Renders up to two rows of text as lit dots on the LCD resource image, imitating a dot-matrix
 * display. setLines first reads each entry's text and row suffix and centres the text to 16
 * characters with spaces. It then looks up every character in the CharSets glyph table, turns each
 * glyph segment into pixel positions on a 16-pixel pitch, and paints a 15-pixel white square at
 * each one. The painted bitmap is assigned as the control's stretched background, so each call
 * sets what the control shows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace CustomControls
{
    public partial class LCDPreviewer : UserControl
    {
        /// <summary>
        /// Only runs the designer setup, which sets a fixed single border and a 343 by 75 starting
        /// size; no background image is assigned until setLines runs.
        /// </summary>
        public LCDPreviewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lines[0] is read as text:suffix and Lines[1] as text with an optional suffix, and only
        /// the part before the first colon is shown. A null or empty array, null entries, and the
        /// bare entries ':1' and ':2' leave their row blank. The result is not returned; it is set
        /// as BackgroundImage.
        /// </summary>
        public void setLines(String[] Lines)
        {
            // Every lit dot below is painted directly onto this image, which is then handed to
            // BackgroundImage.
            Image LCDImage = CustomControls.Properties.Resources.LCD;

            // Empty means the row was not supplied; the drawing loop tests LineOne against "" to
            // detect a missing top row.
            string LineOne = "";
            string LineTwo = "";

            // Both entries are only read inside this check, so a null or zero-length array leaves
            // both rows empty and draws no dots.
            if (Lines != null && Lines.Length > 0)
            {
                // ':1' is an empty first-row entry, so it is skipped instead of being padded to 16
                // blanks.
                if (Lines[0] != null && Lines[0] != @":1")
                {
                    // The entry must contain a colon because splits[1] is read next; the displayed
                    // text is everything before the first colon.
                    string[] splits = Lines[0].Split(':');

                    // A suffix of exactly "1" puts the text on the top row; any other suffix sends
                    // it to the bottom row, where a usable Lines[1] will replace it.
                    if (splits[1] == "1")
                    {
                        LineOne = splits[0];

                        // Text shorter than 16 characters is centred; text of 16 or more is left
                        // as is, neither padded nor trimmed.
                        if (LineOne.Length < 16)
                        {
                            // l flips between 0 and 1 so spaces go alternately in front and
                            // behind, front first. For "ABC", 13 spaces are added: 7 in front and
                            // 6 behind, so an odd remainder leans left.
                            int l = 0;
                            while (LineOne.Length < 16)
                            {
                                if (l == 0)
                                {
                                    LineOne = LineOne.Insert(0, " ");
                                    l++;
                                }
                                else
                                {
                                    LineOne = LineOne.Insert(LineOne.Length, " ");
                                    l--;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Same centring as the top row, applied when the first entry's suffix is
                        // not "1".
                        LineTwo = splits[0];

                        if (LineTwo.Length < 16)
                        {
                            int l = 0;
                            while (LineTwo.Length < 16)
                            {
                                if (l == 0)
                                {
                                    LineTwo = LineTwo.Insert(0, " ");
                                    l++;
                                }
                                else
                                {
                                    LineTwo = LineTwo.Insert(LineTwo.Length, " ");
                                    l--;
                                }
                            }
                        }
                    }
                }

                // The second entry is optional; a one-element array only fills whichever row
                // Lines[0] chose.
                if (Lines.Length > 1)
                {
                    // A non-placeholder second entry always goes to the bottom row whatever its
                    // suffix, overwriting bottom text taken from Lines[0].
                    if (Lines[1] != null && Lines[1] != @":2")
                    {
                        // The suffix is not checked here, and an entry with no colon still works
                        // because Split then returns the whole string as splits[0].
                        String[] splits = Lines[1].Split(':');
                        LineTwo = splits[0];

                        // Same alternating padding: "HI" becomes 7 spaces, "HI", then 7 spaces.
                        if (LineTwo.Length < 16)
                        {
                            int l = 0;
                            while (LineTwo.Length < 16)
                            {
                                if (l == 0)
                                {
                                    LineTwo = LineTwo.Insert(0, " ");
                                    l++;
                                }
                                else
                                {
                                    LineTwo = LineTwo.Insert(LineTwo.Length, " ");
                                    l--;
                                }
                            }
                        }
                    }
                }
            }

            // Pass s = 0 draws the top row and s = 1 the bottom row; rms selects the vertical
            // offset used for the dots.
            for (int s = 0; s < 2; s++)
            {
                int rms = 0;
                String BegString = LineOne;

                // With no top text, the first pass also draws LineTwo at the bottom offset. The
                // bottom row is then painted twice with the same squares, and the top row stays
                // unlit.
                if (s == 1 || LineOne == "")
                {
                    BegString = LineTwo;
                    rms = 1;
                }

                // t is the character position, so it fixes the horizontal cell even for characters
                // that light nothing.
                for (int t = 0; t < BegString.Length; t++)
                {
                    // Characters missing from CharSets are skipped; their cell stays dark but
                    // still takes up a position.
                    if (CharSets.ContainsKey(BegString[t]))
                    {
                        // Points collects every dot of this one character before any painting
                        // happens.
                        List<int[]> CharSet = CharSets[BegString[t]];
                        List<Point> Points = new List<Point>();

                        // Each entry is {row, column, dot count, direction}, counted in dots from
                        // the top-left of the character cell.
                        foreach (int[] charcom in CharSet)
                        {
                            // Grid steps become pixels at 16 per dot: column gives X and row gives
                            // Y.
                            Point LEDPoint = new Point(16 * charcom[1], 16 * charcom[0]);
                            int amt = charcom[2];

                            // The first cell starts 80 pixels in, and each later character is 94
                            // pixels further right. Example: segment {0,2,6,0} of '1' at t = 0
                            // starts at X = 32 + 80 = 112.
                            LEDPoint.X += 80 + (174 - 80) * t;
                            // The top row is offset 45 pixels down and the bottom row 187, so the
                            // rows are 142 pixels apart. The '1' example's first dot lands at
                            // (112, 45).
                            if (rms == 0)
                            {
                                LEDPoint.Y += 45;
                            }
                            else
                            {
                                LEDPoint.Y += 187;
                            }

                            Points.Add(LEDPoint);

                            // The first dot is already added, so amt - 1 more follow, each 16
                            // pixels further on; a count of 1 gives a single dot. The '1' example
                            // continues down to Y = 61, 77, 93, 109 and 125.
                            for (int l = 0; l < amt - 1; l++)
                            {
                                // Direction 0 runs downward, and any other value runs rightward,
                                // including the 2 and 6 that appear in the table.
                                if (charcom[3] == 0)
                                {
                                    LEDPoint.Y += 16;
                                    Points.Add(LEDPoint);
                                }
                                else
                                {
                                    LEDPoint.X += 16;
                                    Points.Add(LEDPoint);
                                }
                            }
                        }

                        // Each dot is a 15 by 15 white square on a 16-pixel pitch, which leaves a
                        // one-pixel unpainted gap between neighbouring dots.
                        foreach (Point p in Points)
                        {
                            // A Graphics object is opened and disposed for every single dot, so a
                            // glyph with many dots opens as many Graphics objects.
                            using (Graphics g = Graphics.FromImage(LCDImage))
                            {
                                g.FillRectangle(new SolidBrush(System.Drawing.Color.White), new Rectangle(new Point(p.X, p.Y), new Size(15, 15)));
                            }
                        }
                    }
                }
            }

            // Assigning the image here makes the painted text visible; nothing is drawn onto the
            // control surface itself.
            this.BackgroundImage = LCDImage;
            // Stretch scales the bitmap to the control's client area, so the dot grid follows
            // whatever size the control is given.
            this.BackgroundImageLayout = ImageLayout.Stretch;
        }

        /// <summary>
        /// Glyph table for the display font. Each character maps to segments of {row, column,
        /// count, direction}. A segment lights count dots starting at that cell, going down when
        /// direction is 0 and right otherwise. Space maps to an empty list, so it uses a position
        /// but lights nothing. Lookup is by exact char, so upper and lower case have separate
        /// entries, and any character not listed is skipped by setLines.
        /// </summary>
        private Dictionary<char, List<int[]>> CharSets = new Dictionary<char, List<int[]>>
        {
            {'0', new List<int[]> {new int[]{1,0,5,0}, new int[]{1,4,5,0}, new int[]{0,1,3,1}, new int[]{6,1,3,1}, new int[]{4,1,1,0}, new int[]{3,2,1,0}, new int[]{2,3,1,0}}},
	        {'1', new List<int[]> {new int[]{0,2,6,0}, new int[]{6,1,3,1}, new int[]{1,1,1,0}}},
	        {'2', new List<int[]> {new int[]{0,1,3,1}, new int[]{1,4,2,0}, new int[]{6,0,5,1}, new int[]{1,0,1,0}, new int[]{5,1,1,0}, new int[]{4,2,1,0}, new int[]{3,3,1,0}}},
	        {'3', new List<int[]> {new int[]{0,0,5,1}, new int[]{6,1,3,1}, new int[]{4,4,2,0}, new int[]{5,0,1,0}, new int[]{1,3,1,0}, new int[]{2,2,1,0}, new int[]{3,3,1,0}}},
	        {'4', new List<int[]> {new int[]{0,3,7,0}, new int[]{4,0,3,1}, new int[]{4,4,1,0}, new int[]{1,2,1,0}, new int[]{2,1,1,0}, new int[]{3,0,1,0}}},
	        {'5', new List<int[]> {new int[]{0,0,5,1}, new int[]{2,0,4,1}, new int[]{3,4,3,0}, new int[]{6,1,3,1}, new int[]{1,0,1,0}, new int[]{5,0,1,0}}},
	        {'6', new List<int[]> {new int[]{2,0,4,0}, new int[]{3,1,3,1}, new int[]{6,1,3,1}, new int[]{4,4,2,0}, new int[]{0,2,2,1}, new int[]{1,1,1,0}}},
	        {'7', new List<int[]> {new int[]{0,0,4,1}, new int[]{0,4,2,0}, new int[]{4,1,3,0}, new int[]{3,2,1,0}, new int[]{2,3,1,0}}},
	        {'8', new List<int[]> {new int[]{0,1,3,1}, new int[]{3,1,3,1}, new int[]{6,1,3,1}, new int[]{1,0,2,0}, new int[]{1,4,2,0}, new int[]{4,0,2,0}, new int[]{4,4,2,0}}},
	        {'9', new List<int[]> {new int[]{0,1,3,1}, new int[]{1,4,4,0}, new int[]{1,0,2,0}, new int[]{3,1,3,1}, new int[]{6,1,2,1}, new int[]{5,3,1,0}}},
	        {'~', new List<int[]> {new int[]{3,0,5,1}, new int[]{1,2,1,0}, new int[]{2,3,1,0}, new int[]{4,3,1,0}, new int[]{5,2,1,0}}},
	        {'`', new List<int[]> {new int[]{0,1,1,0}, new int[]{1,2,1,0}, new int[]{2,3,1,0}}},
	        {'!', new List<int[]> {new int[]{0,2,4,0}, new int[]{6,2,1,0}}},
	        {'@', new List<int[]> {new int[]{0,1,3,1}, new int[]{1,4,5,0}, new int[]{3,1,2,1}, new int[]{4,2,2,0}, new int[]{6,1,3,1}, new int[]{4,0,2,0}, new int[]{1,0,1,0}}},
	        {'#', new List<int[]> {new int[]{0,1,7,0}, new int[]{0,3,7,0}, new int[]{2,0,1,0}, new int[]{4,0,1,0}, new int[]{2,2,1,0}, new int[]{4,2,1,0}, new int[]{2,4,1,0}, new int[]{4,4,1,0}}},
	        {'$', new List<int[]> {new int[]{0,2,7,0}, new int[]{1,3,2,1}, new int[]{5,0,2,1}, new int[]{1,1,1,0}, new int[]{2,0,1,0}, new int[]{3,1,1,0}, new int[]{3,3,1,0}, new int[]{4,4,1,0}, new int[]{5,3,1,0}}},
	        {'%', new List<int[]> {new int[]{0,0,2,1}, new int[]{1,0,2,1}, new int[]{5,3,2,1}, new int[]{6,3,2,1}, new int[]{5,0,1,0}, new int[]{4,1,1,0}, new int[]{3,2,1,0}, new int[]{2,3,1,0}, new int[]{1,4,1,0}}},
	        {'^', new List<int[]> {new int[]{2,0,1,0}, new int[]{1,1,1,0}, new int[]{0,2,1,0}, new int[]{1,3,1,0}, new int[]{2,4,1,0}}},
	        {'&', new List<int[]> {new int[]{1,0,2,0}, new int[]{0,1,2,1}, new int[]{3,1,1,0}, new int[]{1,3,1,0}, new int[]{5,3,1,0}, new int[]{4,4,1,0}, new int[]{4,0,2,0}, new int[]{6,1,2,1}, new int[]{2,2,1,0}, new int[]{4,2,1,0}, new int[]{6,4,1,0}}},
	        {'*', new List<int[]> {new int[]{1,2,5,0}, new int[]{3,1,1,0}, new int[]{3,3,1,0}, new int[]{2,0,1,0}, new int[]{4,0,1,0}, new int[]{4,4,1,0}, new int[]{2,4,1,0}}},
	        {'(', new List<int[]> {new int[]{2,1,3,0}, new int[]{1,2,1,0}, new int[]{0,3,1,0}, new int[]{5,2,1,0}, new int[]{6,3,1,0}}},
	        {')', new List<int[]> {new int[]{0,1,1,0}, new int[]{1,2,1,0}, new int[]{2,3,3,0}, new int[]{5,2,1,0}, new int[]{6,1,1,0}}},
	        {'_', new List<int[]> {new int[]{6,0,5,1}}},
	        {'-', new List<int[]> {new int[]{3,0,5,1}}},
	        {'+', new List<int[]> {new int[]{3,0,5,1}, new int[]{1,2,2,0}, new int[]{4,2,2,0}}},
	        {'=', new List<int[]> {new int[]{2,0,5,1}, new int[]{4,0,5,1}}},
	        {'{', new List<int[]> {new int[]{3,1,1,0}, new int[]{0,3,1,0}, new int[]{6,3,1,0}, new int[]{1,2,2,0}, new int[]{4,2,2,0}}},
	        {'[', new List<int[]> {new int[]{0,1,7,0}, new int[]{0,2,2,1}, new int[]{6,2,2,1}}},
	        {'}', new List<int[]> {new int[]{0,1,1,0}, new int[]{6,1,1,0}, new int[]{3,3,1,0}, new int[]{1,2,2,0}, new int[]{4,2,2,0}}},
	        {']', new List<int[]> {new int[]{0,1,2,1}, new int[]{6,1,2,1}, new int[]{0,3,7,0}}},
	        {'|', new List<int[]> {new int[]{0,2,7,0}}},
	        {'\\', new List<int[]> {new int[]{2,0,5,1}, new int[]{4,0,5,1}, new int[]{5,2,2,0}, new int[]{3,2,1,0}, new int[]{0,0,1,0}, new int[]{1,1,1,0}, new int[]{0,4,1,0}, new int[]{1,3,1,0}}},
	        {':', new List<int[]> {new int[]{1,1,2,1}, new int[]{2,1,2,1}, new int[]{4,1,2,1}, new int[]{5,1,2,1}}},
	        {';', new List<int[]> {new int[]{1,1,2,2}, new int[]{2,1,2,1}, new int[]{4,1,2,1}, new int[]{5,2,1,0}, new int[]{6,1,1,0}}},
	        {'\"',new List<int[]> {new int[]{0,1,3,0}, new int[]{0,3,3,0}}},
	        {'\'',new List<int[]> {new int[]{0,1,2,1}, new int[]{1,2,1,0}, new int[]{2,1,1,0}}},
	        {'<', new List<int[]> {new int[]{3,0,1,0}, new int[]{2,1,1,0}, new int[]{1,2,1,0}, new int[]{0,3,1,0}, new int[]{4,1,1,0}, new int[]{5,2,1,0}, new int[]{6,3,1,0}}},
	        {',', new List<int[]> {new int[]{4,1,2,1}, new int[]{5,2,1,6}, new int[]{6,1,1,0}}},
	        {'>', new List<int[]> {new int[]{0,1,1,0}, new int[]{1,2,1,0}, new int[]{2,3,1,0}, new int[]{3,4,1,0}, new int[]{4,3,1,0}, new int[]{5,2,1,0}, new int[]{6,1,1,0}}},
	        {'.', new List<int[]> {new int[]{5,1,2,1}, new int[]{6,1,2,1}}},
	        {'?', new List<int[]> {new int[]{0,1,3,1}, new int[]{1,4,2,0}, new int[]{1,0,1,0}, new int[]{3,3,1,0}, new int[]{4,2,1,0}, new int[]{6,2,1,0}}},
	        {'/', new List<int[]> {new int[]{5,0,1,0}, new int[]{4,1,1,0}, new int[]{3,2,1,0}, new int[]{2,3,1,0}, new int[]{1,4,1,0}}},
	        {' ', new List<int[]> {}},
	        {'A', new List<int[]> {new int[]{2,0,5,0}, new int[]{2,4,5,0}, new int[]{4,1,3,1}, new int[]{1,1,1,0}, new int[]{0,2,1,0}, new int[]{1,3,1,0}}},
	        {'B', new List<int[]> {new int[]{0,0,7,0}, new int[]{0,1,3,1}, new int[]{3,1,3,1}, new int[]{6,1,3,1}, new int[]{1,4,2,0}, new int[]{4,4,2,0}}},
	        {'C', new List<int[]> {new int[]{1,0,5,0}, new int[]{0,1,3,1}, new int[]{6,1,3,1}, new int[]{1,4,1,0}, new int[]{5,4,1,0}}},
	        {'D', new List<int[]> {new int[]{0,0,7,0}, new int[]{0,1,2,1}, new int[]{6,1,2,1}, new int[]{1,3,1,0}, new int[]{5,3,1,0}, new int[]{2,4,3,0}}},
	        {'E', new List<int[]> {new int[]{0,0,7,0}, new int[]{0,1,4,1}, new int[]{3,1,3,1}, new int[]{6,1,4,1}}},
	        {'F', new List<int[]> {new int[]{0,0,7,0}, new int[]{0,1,4,1}, new int[]{3,1,3,1}}},
	        {'G', new List<int[]> {new int[]{1,0,5,0}, new int[]{0,1,3,1}, new int[]{6,1,4,1}, new int[]{3,2,2,1}, new int[]{3,4,3,0}}},
	        {'H', new List<int[]> {new int[]{0,0,7,0}, new int[]{0,4,7,0}, new int[]{3,1,3,1}}},
	        {'I', new List<int[]> {new int[]{0,2,3,1}, new int[]{6,2,3,1}, new int[]{1,3,5,0}}},
	        {'J', new List<int[]> {new int[]{0,2,3,1}, new int[]{1,3,5,0}, new int[]{6,1,2,1}, new int[]{5,0,1,0}}},
	        {'K', new List<int[]> {new int[]{0,0,7,0}, new int[]{3,1,1,0}, new int[]{2,2,1,0}, new int[]{4,2,1,0}, new int[]{1,3,1,0}, new int[]{5,3,1,0}, new int[]{0,4,1,0}, new int[]{0,4,1,0}, new int[]{6,4,1,0}}},
	        {'L', new List<int[]> {new int[]{0,0,7,0}, new int[]{6,1,4,1}}},
	        {'M', new List<int[]> {new int[]{0,0,7,0}, new int[]{0,4,7,0}, new int[]{2,2,2,0}, new int[]{1,1,1,0}, new int[]{1,3,1,0}}},
	        {'N', new List<int[]> {new int[]{0,0,7,0}, new int[]{0,4,7,0}, new int[]{2,1,1,0}, new int[]{3,2,1,0}, new int[]{4,3,1,0}}},
	        {'O', new List<int[]> {new int[]{1,0,5,0}, new int[]{1,4,5,0}, new int[]{0,1,3,1}, new int[]{6,1,3,1}}},
	        {'P', new List<int[]> {new int[]{0,0,7,0}, new int[]{0,1,3,1}, new int[]{3,1,3,1}, new int[]{1,4,2,0}}},
	        {'Q', new List<int[]> {new int[]{1,0,5,0}, new int[]{1,4,4,0}, new int[]{0,1,3,1}, new int[]{6,1,2,1}, new int[]{4,2,1,0}, new int[]{5,3,1,0}, new int[]{6,4,1,0}}},
	        {'R', new List<int[]> {new int[]{0,0,7,0}, new int[]{0,1,3,1}, new int[]{3,1,3,1}, new int[]{1,4,2,0}, new int[]{4,2,1,0}, new int[]{5,3,1,0}, new int[]{6,4,1,0}}},
	        {'S', new List<int[]> {new int[]{1,0,2,0}, new int[]{5,0,1,0}, new int[]{0,1,3,1}, new int[]{3,1,3,1}, new int[]{6,1,3,1}, new int[]{1,4,1,0}, new int[]{4,4,2,0}}},
	        {'T', new List<int[]> {new int[]{0,0,5,1}, new int[]{1,2,6,0}}},
	        {'U', new List<int[]> {new int[]{0,0,6,0}, new int[]{0,4,6,0}, new int[]{6,1,3,1}}},
	        {'V', new List<int[]> {new int[]{0,0,5,0}, new int[]{0,4,5,0}, new int[]{5,1,1,0}, new int[]{6,2,1,0}, new int[]{5,3,1,0}}},
	        {'W', new List<int[]> {new int[]{0,0,6,0}, new int[]{3,2,3,0}, new int[]{0,4,6,0}, new int[]{6,1,1,0}, new int[]{6,3,1,0}}},
	        {'X', new List<int[]> {new int[]{0,0,2,0}, new int[]{5,0,2,0}, new int[]{0,4,2,0}, new int[]{5,4,2,0}, new int[]{2,1,1,0}, new int[]{4,1,1,0}, new int[]{3,2,1,0}, new int[]{2,3,1,0}, new int[]{4,3,1,0}}},
	        {'Y', new List<int[]> {new int[]{0,0,2,0}, new int[]{0,4,2,0}, new int[]{3,2,4,0}, new int[]{2,1,1,0}, new int[]{2,3,1,0}}},
	        {'Z', new List<int[]> {new int[]{0,0,5,1}, new int[]{6,0,5,1}, new int[]{5,0,1,0}, new int[]{4,1,1,0}, new int[]{3,2,1,0}, new int[]{2,3,1,0}, new int[]{1,4,1,0}}},
	        {'a', new List<int[]> {new int[]{5,0,1,0}, new int[]{2,1,3,1}, new int[]{4,1,3,1}, new int[]{6,1,3,1}, new int[]{3,4,4,0}}},
	        {'b', new List<int[]> {new int[]{0,0,7,0}, new int[]{2,1,3,1}, new int[]{6,1,3,1}, new int[]{3,4,3,0}}},
	        {'c', new List<int[]> {new int[]{3,0,3,0}, new int[]{2,1,4,1}, new int[]{6,1,4,1}}},
	        {'d', new List<int[]> {new int[]{3,0,3,0}, new int[]{2,1,3,1}, new int[]{6,1,4,1}, new int[]{0,4,6,0}}},
	        {'e', new List<int[]> {new int[]{3,0,3,0},new int[]{2,1,3,1},new int[]{4,1,3,1}, new int[]{6,1,3,1}, new int[]{3,4,2,0}}},
	        {'f', new List<int[]> {new int[]{2,0,5,1}, new int[]{1,2,1,0}, new int[]{0,3,2,1}, new int[]{3,2,4,0}}},
	        {'g', new List<int[]> {new int[]{2,1,4,1}, new int[]{4,1,3,1}, new int[]{3,4,3,0}, new int[]{6,1,3,1}, new int[]{3,0,1,0}}},
	        {'h', new List<int[]> {new int[]{0,0,7,0}, new int[]{3,1,1,0}, new int[]{2,2,2,1}, new int[]{3,4,4,0}}},
	        {'i', new List<int[]> {new int[]{0,2,1,0}, new int[]{2,1,1,0}, new int[]{6,1,3,1}, new int[]{2,2,4,0}}},
	        {'j', new List<int[]> {new int[]{5,0,1,0}, new int[]{6,1,2,1}, new int[]{2,2,1,0}, new int[]{2,3,4,0}, new int[]{0,3,1,0}}},
	        {'k', new List<int[]> {new int[]{0,0,7,0}, new int[]{4,1,1,0}, new int[]{3,2,1,0}, new int[]{5,2,1,0}, new int[]{2,3,1,0}, new int[]{6,3,1,0}}},
	        {'l', new List<int[]> {new int[]{0,1,1,0}, new int[]{0,2,6,0}, new int[]{6,1,3,1}}},
	        {'m', new List<int[]> {new int[]{2,0,5,0}, new int[]{2,1,1,0}, new int[]{3,2,4,0}, new int[]{2,3,1,0}, new int[]{3,4,4,0}}},
	        {'n', new List<int[]> {new int[]{2,0,5,0}, new int[]{3,1,1,0}, new int[]{2,2,2,1}, new int[]{3,4,4,0}}},
	        {'o', new List<int[]> {new int[]{3,0,3,0}, new int[]{3,4,3,0}, new int[]{2,1,3,1}, new int[]{6,1,3,1}}},
	        {'p', new List<int[]> {new int[]{2,0,5,0}, new int[]{2,1,3,1}, new int[]{4,1,3,1}, new int[]{3,4,1,0}}},
	        {'q', new List<int[]> {new int[]{3,0,1,0}, new int[]{2,1,3,1}, new int[]{4,1,3,1}, new int[]{2,4,5,0}}},
	        {'r', new List<int[]> {new int[]{2,1,5,0}, new int[]{3,2,1,0}, new int[]{2,3,2,1}}},
	        {'s', new List<int[]> {new int[]{3,0,1,0}, new int[]{6,0,4,1}, new int[]{4,1,3,1}, new int[]{2,1,3,1}, new int[]{5,4,1,0}}},
	        {'t', new List<int[]> {new int[]{2,0,5,1}, new int[]{0,2,2,0}, new int[]{3,2,3,0}, new int[]{6,3,2,1}}},
	        {'u', new List<int[]> {new int[]{2,0,4,0}, new int[]{2,4,5,0}, new int[]{6,1,2,1}, new int[]{5,3,1,0}}},
	        {'v', new List<int[]> {new int[]{2,0,3,0}, new int[]{2,4,3,0}, new int[]{5,1,1,0}, new int[]{6,2,1,0}, new int[]{5,3,1,0}}},
	        {'w', new List<int[]> {new int[]{2,0,4,0}, new int[]{6,1,1,0}, new int[]{4,2,2,0}, new int[]{6,3,1,0}, new int[]{2,4,4,0}}},
	        {'x', new List<int[]> {new int[]{2,0,1,0}, new int[]{6,0,1,0}, new int[]{3,1,1,0}, new int[]{5,1,1,0}, new int[]{4,2,1,0}, new int[]{5,3,1,0}, new int[]{3,3,1,0}, new int[]{2,4,1,0}, new int[]{6,4,1,0}}},
	        {'y', new List<int[]> {new int[]{2,0,2,0}, new int[]{2,4,4,0}, new int[]{4,1,3,1}, new int[]{6,1,3,1}}},
	        {'z', new List<int[]> {new int[]{2,0,5,1}, new int[]{6,0,5,1}, new int[]{5,1,1,0}, new int[]{4,2,1,0}, new int[]{3,3,1,0}}}
        };
    }
}
