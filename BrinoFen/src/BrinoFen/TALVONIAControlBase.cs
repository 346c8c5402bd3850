/*
 * Keeps a value store and a form's controls in step without data binding. Derived controls
 * register each control under a variable name with CreateElement, and optionally a combo box rule
 * with AddUIHandler. ValuesReset must run first: it stores the ValuesHolder, copies each variable
 * into its control, and resets label colours. After that, ValueChangedInternal, wired to control
 * change events, highlights the edited label, writes the control's value back to the matching
 * Variable and raises DataChanged. Track bar helpers keep a "Caption: value" label current and let
 * users type a value, and IsValidStreamIP checks and normalises "host:port" strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static BrinoFen.TALVONIAStudioGlobal;
using ISEAGE.May610.Diagrammer;
using IPAddressControlLib;
using System.Drawing;

namespace BrinoFen
{
    /// <summary>
    /// A variety of UI elements that don't directly support tagging
    /// require that we keep track of the elements and their names
    /// manually - Silly Windows Forms!
    /// </summary>
    public class TALVONIAControlBase : UserControl
    {
        /// <summary>
        /// Since we're not using the .NET binding capability, we map dictionary name
        /// Strings with the UI elements that are required to modify/display the values in
        /// the dictionary.  Building these UIElements is a required step for UISetting
        /// configurations.
        /// </summary>
        public class UIElements
        {

            /// <summary>
            /// The second UI element associated with the name/value pair
            /// that we can store here for automatically modifying visibility
            /// of its associated UIElements.Label
            /// </summary>
            public Control Label { get; set; }

            /// <summary>
            /// The UI element that we'll use to both modify AND display
            /// values typically pertaining to "Modifier" is TextBox
            /// </summary>
            public Control Modifier { get; set; }

            /// <summary>
            /// An extremely commonly used string or variable name
            /// specific to each instance of a class that derives from
            /// this class.  
            /// </summary>
            public string Name;

            /// <summary>
            /// Only stores the three references. CreateElement is what makes the pair reachable by
            /// name and by control.
            /// </summary>
            public UIElements(Control modifier, Control label, string name)
            {
                this.Modifier = modifier;
                this.Label = label;
                this.Name = name;
            }
        }

        /// <summary>
        /// A current serial number associated with the class, relevant for deriving classes
        /// </summary>
        protected string mCurrentSerialNo = "";


        /// <summary>
        /// A dictionary that contains entries that relate a UIElements struct
        /// to it's name
        /// </summary>
        public Dictionary<string, UIElements> UIData = new Dictionary<string, UIElements>();
        /// <summary>
        /// A reverse LUT since we're not using the 
        /// provided mechanisms for associating control to variable
        /// </summary>
        public Dictionary<Control, string> UIElementToName = new Dictionary<Control, string>();
        //Special handling for ComboBoxes with values in the Tag and exactly wither the value or index is required
        private Dictionary<Control, SpecialHandler> UIElementToHandler = new Dictionary<Control, SpecialHandler>();


        /// <summary>
        /// Typed-digit state shared by TrackBar_KeyPress across calls: the digits so far, the time
        /// of the last key in milliseconds since midnight, and the track bar that received it.
        /// </summary>
        private string numberString = "";
        private int starttime = 0;
        private TrackBar mPreviousTrackbar = null;

        public TALVONIAStudioGlobal.ValuesHolder m_global;

        public virtual bool PreSave() { return true; }

        /// <summary>
        /// Registers a control under a variable name in both lookups. Both use Dictionary.Add, so a
        /// repeated name or a modifier already registered throws ArgumentException, and a modifier
        /// can serve only one name. The name must match a key in m_global.Values for values to flow
        /// either way.
        /// </summary>
        public void CreateElement(Control modifier, Control label, string name)
        {
            UIData.Add(name, new UIElements(modifier, label, name));
            UIElementToName.Add(modifier, name);
        }
        //We need to (sometimes) syncronize variables and the first label and modifier... call this when they are syncronized.
        public void AddUIHandler(Control control, SpecialHandler handler)
        {
            // Adds a rule that ValueChangedInternal and ComboBoxReset check for combo boxes. A
            // control can carry only one rule, and adding a second throws.
            UIElementToHandler.Add(control, handler);
        }

        public enum SpecialHandler
        {
            IndexBased,
            ValueBased,
            ShorttoString,
        }

        public enum DataChangedValues { Everything, Library, PlaySchedule, Playlist, PlaylistAndPlayschedule }

        /// <summary>
        /// The entry string travels as the event's value and the action as its name. The type
        /// reaches only overrides of DataChangeSent.
        /// </summary>
        protected void SendDataChange(string action, string entry, DataChangedValues type)
        {
            DataChangeSent(action, entry, type);
        }

        /// <summary>Raises DataChanged; a control that keeps dirty bits per kind of change overrides it.</summary>
        protected virtual void DataChangeSent(string action, string entry, DataChangedValues type)
        {
            OnDataChanged(new DataChangedEventArgs(action, entry));
        }

        /// <summary>
        /// Reports a null sender as an "Entries Issue" event and stops. Otherwise the sender must
        /// be a registered modifier, or the lookups throw KeyNotFoundException. m_global must
        /// already be set by ValuesReset.
        /// </summary>
        public void ValueChangedInternal(object sender, EventArgs e)
        {
            if (sender == null)
            {
                OnDataChanged(new DataChangedEventArgs("Entries Issue", 1));
                return;
            }
            Control modifier = sender as Control;

            //Next, we need to change the label fore color
            string name = UIElementToName[modifier];
            TALVONIAControlBase.UIElements pair = UIData[name];
            
            


            // Every entry except "UnitType" gets its label highlighted. ValuesReset later restores
            // ControlText.
            if (pair.Name != "UnitType")
            {
                if (pair.Label != null)
                    pair.Label.ForeColor = SystemColors.Highlight;

                // Stream IP and name boxes are highlighted as a pair: editing "StreamName3" also
                // colours the "StreamIp3" modifier, and the reverse. Both partners must be
                // registered, or the lookup throws.
                if (pair.Name.Contains("Stream"))
                {
                    pair.Modifier.ForeColor = SystemColors.Highlight;

                    if (pair.Name.Contains("StreamIp"))
                        UIData[pair.Name.Replace("StreamIp", "StreamName")].Modifier.ForeColor = SystemColors.Highlight;
                    else
                        UIData[pair.Name.Replace("StreamName", "StreamIp")].Modifier.ForeColor = SystemColors.Highlight;
                }
            }
            //Finally, we need to actually change the value
            if (!m_global.Values.ContainsKey(name))
                return;
            
            Variable var = m_global.Values[name];


            if (modifier is TextBox)
            {
                if (var.VarType == typeof(string))
                {
                    try
                    {
                        // An InvalidOperationException from this assignment is reported to the
                        // user as a too-long string, naming var.MaxLength, and the value stays
                        // unchanged.
                        var.Value = modifier.Text;
                        // Stream text values also get marked dirty.
                        if (name.ToLower().Contains("stream"))
                            var.Dirty = true;
                    }
                    catch (InvalidOperationException)
                    {
                        MessageBox.Show("The string entered \"" + modifier.Text + "\" is too long.  Can't be greater than " + var.MaxLength + " characters.");
                    }
                }
                else if(var.VarType == typeof(ushort))
                {
                    // Text that is not a whole number leaves the previous value in place. A parsed
                    // value is stored as an int.
                    int parsedval;
                    bool success = int.TryParse(modifier.Text, out parsedval);
                    if (success)
                        var.Value = parsedval;
                    //no else, we just leave the value too ;)
                }
            }
            
            else if (modifier is CheckBox)
            {
                CheckBox check = modifier as CheckBox;
                var.Value = check.Checked;
            }
            else if (modifier is RadioButton)
            {
                RadioButton radio = modifier as RadioButton;
                var.Value = radio.Checked;
            }
            else if (modifier is ComboBox)
            {
                ComboBox combo = modifier as ComboBox;
                if (var.VarType == typeof(string))
                {
                    var.Value = combo.Text;
                }
                else
                {
                    try
                    {
                        //Handle special handlers
                        if (UIElementToHandler.ContainsKey(combo))
                        {
                            SpecialHandler col = UIElementToHandler[combo];
                            if (col == SpecialHandler.IndexBased)
                                var.Value = Convert.ToInt32(combo.SelectedIndex);
                            else if(col == SpecialHandler.ValueBased)
                                var.Value = combo.SelectedValue;
                            else if(col == SpecialHandler.ShorttoString)
                                var.Value = Convert.ToUInt16(combo.Text);
                        }

                        else //No special handler, most common case
                        {
                            // With no rule, numeric item text is stored as its number and other
                            // text as its position. For example, picking "10" from "5","10","20"
                            // stores 10, and picking "High" from "Low","High" stores 1.
                            int parsedval = 0;
                            bool success = int.TryParse(combo.Text, out parsedval);

                            if(success)
                                var.Value = parsedval;
                      
                            else 
                                var.Value = combo.SelectedIndex;
                        }

                    }
                    catch (Exception)
                    {

                        //Silence any inadvertant parse errors and leave them at the selected value
                    }
                }
            }
            else if (modifier is TrackBar)
            {
                TrackBar tb = modifier as TrackBar;
                var.Value = tb.Value;
            }

            else if (modifier is IPAddressControl)
            {
                IPAddressControl ip = modifier as IPAddressControl;
                var.Value = ip.Text;
            }

            else if (modifier is matb)
            {
                matb mat = modifier as matb;
                var.Value = mat.Text;
            }

            else if(modifier is DateTimePicker)
            {
                DateTimePicker time = modifier as DateTimePicker;
                var.Value = time.Value;
            }
			else if (modifier is NumericUpDown)
			{
				NumericUpDown num = modifier as NumericUpDown;
				var.Value = num.Value;
			}
			else if(modifier is Button) //Yes/No radio buttons?
            {
                // The button acts as a two-state toggle in which ImageIndex 0 means true, the same
                // meaning ValuesReset uses. Each click flips both the stored bool and the image.
                // For example, a click while showing image 0 stores false and switches to image 1.
                var b = modifier as Button;

                if (b.ImageIndex == 0)
                {
                    var.Value = false;
                    b.ImageIndex = 1;
                }
                else
                {
                    var.Value = true;
                    b.ImageIndex = 0;
                }
            }

            if (!(modifier is Button))
                OnDataChanged(new DataChangedEventArgs(name, var.Value));
            OnDataChanged(new DataChangedEventArgs(name, var.Value));
        }

        public virtual void Cleanup() { }

        /// <summary>
        /// Shows a numeric variable in a combo box. IndexBased selects the item at that position
        /// only when it is in range. ValueBased and ShorttoString write the number as text. With no
        /// rule, a value beyond the list is written as text, so 3 with two items shows "3".
        /// </summary>
        private void ComboBoxReset(ComboBox tb, Variable var)
        {
			int val = Convert.ToInt32(var.Value);
			if (UIElementToHandler.ContainsKey(tb))
			{
				SpecialHandler col = UIElementToHandler[tb];
				if (col == SpecialHandler.IndexBased)
				{
					if (val < tb.Items.Count)
						tb.SelectedIndex = val;
				}
				else if (col == SpecialHandler.ValueBased || col == SpecialHandler.ShorttoString)
					tb.Text = (val).ToString() + "";
			}
			else//No special handler case
			{
				if (val < tb.Items.Count)
					tb.SelectedIndex = val;
				else
				{
					tb.Text = (val).ToString() + "";
				}
			}
        }

        /// <summary>
        /// Runs in two passes over every variable. The first stores the holder and pushes each
        /// registered variable into its control according to the variable's type and the control's
        /// kind. Pairings not listed are skipped. A try around each key keeps one failing cast or
        /// out-of-range assignment from stopping the rest. The second pass restores normal label
        /// colours, clearing highlights that ValueChangedInternal set.
        /// </summary>
        public virtual void ValuesReset(ValuesHolder global)
        {
			m_global = global;
			foreach (string key in global.Values.Keys)
			{
				try
				{
					Variable var = global.Values[key];
					if (UIData.ContainsKey(key))
					{
						//string Type
						if (var.VarType == typeof(string))
						{
							if (UIData[key].Modifier is TextBox)
							{

								// Empty stream text gets a default before display. An Ip key
								// becomes "NONE:NONE", and a name key gets a channel label from
								// its suffix, so "StreamName4" shows "Channel #4".
								if (key.Contains("Stream"))
								{
									if ((var.Value == null || (string)var.Value == "") || (key.Contains("Ip") && ((string)var.Value != "NONE:NONE" && ((string)var.Value).ToLower() == "none:none")))
									{
										if (key.Contains("Ip"))
										{
											var.Value = "NONE:NONE";
										}
										else
										{
											var.Value = "Channel #" + key.Replace("StreamName", "");
										}
									}
								}
								TextBox tb = (TextBox)UIData[key].Modifier;
								tb.Text = (string)var.Value;
							}
							else if (UIData[key].Modifier is ComboBox)
							{
								ComboBox tb = (ComboBox)UIData[key].Modifier;
								tb.SelectedItem = (string)var.Value;
							}
							else if (UIData[key].Modifier is Label)
							{
								Label tb = (Label)UIData[key].Modifier;
								tb.Text = (string)var.Value;
							}
							else if (UIData[key].Modifier is IPAddressControl)
							{
								IPAddressControl tb = (IPAddressControl)UIData[key].Modifier;
								tb.Text = (string)var.Value;
							}
							else if (UIData[key].Modifier is matb)
							{
								matb tb = (matb)UIData[key].Modifier;
								tb.Text = (string)var.Value;
							}
						}
						else if (var.VarType == typeof(bool))
						{
							if (UIData[key].Modifier is CheckBox)
							{
								CheckBox tb = (CheckBox)UIData[key].Modifier;
								if (var.Value != null)
									tb.Checked = (bool)var.Value;
							}
							else if (UIData[key].Modifier is RadioButton)
							{
								RadioButton tb = (RadioButton)UIData[key].Modifier;
								if (var.Value != null)
									tb.Checked = (bool)var.Value;
							}
							else if (UIData[key].Modifier is Button)
							{
								Button tb = (Button)UIData[key].Modifier;
								if (var.Value != null)
								{
									if ((bool)var.Value == true)
									{
										tb.ImageIndex = 0;
									}
									else
									{
										tb.ImageIndex = 1;
									}
								}
							}
						}
						//Lazy int/enum Types
						else if (var.VarType == typeof(int))
						{
							if (UIData[key].Modifier is ComboBox)
							{
								ComboBox tb = (ComboBox)UIData[key].Modifier;
								if (!(tb.Items.Count < (int)var.Value))
									tb.SelectedIndex = (int)var.Value;
							}
							else if (UIData[key].Modifier is NumericUpDown)
							{
								NumericUpDown tb = (NumericUpDown)UIData[key].Modifier;
								// Clamps to the control's range, because setting
								// NumericUpDown.Value outside Minimum and Maximum throws. With
								// limits 0 to 10, a stored 15 shows as 10.
								int val = (int)var.Value;
								if (val < tb.Minimum)
									val = Convert.ToInt32(tb.Minimum);
								if (val > tb.Maximum)
									val = Convert.ToInt32(tb.Maximum);
								tb.Value = val;
							}
							else if (UIData[key].Modifier is TrackBar)
							{
								TrackBar tb = (TrackBar)UIData[key].Modifier;
								tb.Value = (int)var.Value;
							}
						}
						else if (var.VarType == typeof(long))
						{
							if (UIData[key].Modifier is ComboBox)
							{
								ComboBox tb = (ComboBox)UIData[key].Modifier;
								tb.SelectedIndex = Convert.ToInt32(var.Value);

							}
							else if (UIData[key].Modifier is NumericUpDown)
							{
								NumericUpDown tb = (NumericUpDown)UIData[key].Modifier;
								tb.Value = (long)var.Value;
							}
							else if (UIData[key].Modifier is TrackBar)
							{
								TrackBar tb = (TrackBar)UIData[key].Modifier;
								tb.Value = Convert.ToInt32(var.Value);
							}
						}

						else if (var.VarType == typeof(ushort))
						{
							if (UIData[key].Modifier is ComboBox)
							{
								ComboBox tb = (ComboBox)UIData[key].Modifier;
								ComboBoxReset(tb, var);
							}
							else if (UIData[key].Modifier is NumericUpDown)
							{
								NumericUpDown tb = (NumericUpDown)UIData[key].Modifier;
								tb.Value = (ushort)var.Value;
							}
							else if (UIData[key].Modifier is TrackBar)
							{
								TrackBar tb = (TrackBar)UIData[key].Modifier;
								tb.Value = (ushort)var.Value;
							}
							else if (UIData[key].Modifier is TextBox)
							{
								TextBox tb = (TextBox)UIData[key].Modifier;
								tb.Text = ((ushort)var.Value) + "";
							}
						}
						else if (var.VarType == typeof(short) || var.VarType == typeof(short))
						{
							if (UIData[key].Modifier is ComboBox)
							{
								ComboBox tb = (ComboBox)UIData[key].Modifier;
								if (key.Contains("ConnectBackMins"))
								{
									try
									{
										// The stored minutes map to an item by tens, and a result
										// past the list is divided by ten again. For example, 60
										// selects item 6, and 300 gives 30, which falls back to 3
										// on a short list. If that still fails, the first item is
										// selected.
										int select = Convert.ToInt16(var.Value) / 10;
										if (select > tb.Items.Count)
											select = select / 10;
										tb.SelectedIndex = select;
									}
									catch (Exception)
									{
										tb.SelectedIndex = 0;
									}
								}
								else
								{
									if (!(tb.Items.Count < Convert.ToInt16(var.Value)))
										tb.SelectedIndex = Convert.ToInt16(var.Value);
								}
							}
							else if (UIData[key].Modifier is NumericUpDown)
							{
								NumericUpDown tb = (NumericUpDown)UIData[key].Modifier;
								tb.Value = Convert.ToInt32(var.Value);
							}
							else if (UIData[key].Modifier is TrackBar)
							{
								TrackBar tb = (TrackBar)UIData[key].Modifier;
								tb.Value = Convert.ToInt16(var.Value);
							}
						}
						else if (var.VarType == typeof(byte))
						{
							if (UIData[key].Modifier is ComboBox)
							{
								ComboBox tb = (ComboBox)UIData[key].Modifier;
								tb.SelectedIndex = (int)(byte)var.Value;
							}
							else if (UIData[key].Modifier is NumericUpDown)
							{
								NumericUpDown tb = (NumericUpDown)UIData[key].Modifier;
								tb.Value = (byte)var.Value;
							}
							else if (UIData[key].Modifier is TrackBar)
							{
								TrackBar tb = (TrackBar)UIData[key].Modifier;
								tb.Value = Convert.ToByte(var.Value);
							}
						}
						else if (var.VarType == typeof(DateTime))
						{
							if (UIData[key].Modifier is DateTimePicker)
							{
								DateTimePicker tb = (DateTimePicker)UIData[key].Modifier;
								tb.Value = (DateTime)var.Value;
							}
						}
					}
				}
				catch (Exception)
				{
				}
			}
			// Stream entries reset their modifier colour too, because ValueChangedInternal
			// highlights those boxes as well as their labels. Entries with no label, such as
			// toggle buttons, are left alone.
			foreach (string key in global.Values.Keys)
			{
				Variable var = global.Values[key];
				try
				{
					//This is the process of coloring the manuel entry textboxes
					if (key.Contains("Stream"))
					{
						if (UIData.Keys.Contains(key))
						{
							Control label = UIData[key].Label;
							Control modifier = UIData[key].Modifier;
							if (label != null)//But never a button entry
							{
								label.ForeColor = SystemColors.ControlText;
								modifier.ForeColor = SystemColors.ControlText;
							}
						}
					}
					else
					{
						if (UIData.Keys.Contains(key))
						{
							Control label = UIData[key].Label;
							if (label != null)//But never a button entry
								label.ForeColor = SystemColors.ControlText;
						}
					}
				}
				catch (Exception)
				{
				}
			}
		}
        public event EventHandler<DataChangedEventArgs> DataChanged;
        /// <summary>
        /// Does nothing when there are no subscribers.
        /// </summary>
        protected virtual void OnDataChanged(DataChangedEventArgs e)
        {
            if (DataChanged != null)
                DataChanged(this, e);
        }

		/// <summary>
		/// The value is whatever the control produced, so its runtime type varies: string, bool,
		/// int, decimal, DateTime, or the combo box's SelectedValue.
		/// </summary>
		public class DataChangedEventArgs : EventArgs
        {
            public readonly object DataValue;
            public readonly string DataName;

            public DataChangedEventArgs(string name, object value)
            {
                DataName = name;
                DataValue = value;
            }
        }
        /// <summary>
        /// When a trackbar scrolls, update the Label to indicate its current value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void TrackBar_Scroll(object sender, EventArgs e)
        {
            // Rewrites the label to its text before the first colon plus the current value, so
            // "Volume: 3" becomes "Volume: 7". The pair's label must be a Label containing a
            // colon, or the cast or Remove throws.
            Control modifier = sender as Control;
            string name = UIElementToName[modifier];
            TALVONIAControlBase.UIElements pair = UIData[name];
                
            Label label = (Label)pair.Label;
            int index = label.Text.IndexOf(':');
            string text = label.Text.Remove(index);
            text += ": " + (((TrackBar)modifier).Value).ToString();
            label.Text = text;
        }

        
        /// <summary>
        /// Lets the user type a value. Digits typed less than a second apart build one number,
        /// which is limited to as many digits as Maximum has by dropping the oldest digit. A pause
        /// or a different track bar starts a new number. For example, with Maximum 100, typing 1,
        /// 2, 5 quickly gives "125", which is clamped to 100.
        /// </summary>
        public virtual void TrackBar_KeyPress(object sender, KeyPressEventArgs e)
        {
            bool newCBox = false;
            TrackBar CurrentTrackBar = sender as TrackBar;
            if (CurrentTrackBar != mPreviousTrackbar)
            {
                newCBox = true;
                mPreviousTrackbar = CurrentTrackBar;
            }

            

            int count = (int)DateTime.Now.TimeOfDay.TotalMilliseconds;

            if (((count - starttime) > 1000) || newCBox)
            {
                starttime = count;
                numberString = "";
                if (Char.IsDigit(e.KeyChar))
                {
                    numberString = e.KeyChar.ToString();
                }
            }
            else
            {
                starttime = count;
                if (Char.IsDigit(e.KeyChar))
                {
                    int len = CurrentTrackBar.Maximum.ToString().Length;

                    if (numberString.Length >= len)
                        numberString = numberString.Remove(0, 1);

                    numberString += e.KeyChar.ToString();

                }
            }
            // A non-digit key within the time window leaves the buffer as it is, so the current
            // number is applied again.
            if (numberString.Length == 0)
            { }
            else
            {
                int index = Convert.ToInt32(numberString);

                if (index > CurrentTrackBar.Maximum)
                    index = CurrentTrackBar.Maximum;
                if (index < CurrentTrackBar.Minimum)
                    index = CurrentTrackBar.Minimum;

                CurrentTrackBar.Value = index;
                // Setting Value in code does not raise Scroll, so the label is updated directly.
                TrackBar_Scroll(sender, new EventArgs());
            }
        }

        /// <summary>
        /// Normalises url to "host:port" and reports whether it has that form. The port must parse
        /// as a 16-bit unsigned number, so 0 to 65535, unless it contains "none".
        /// Empty input or input with commas fails.
        /// </summary>
        public bool IsValidStreamIP(ref string url)
        {
            // The empty check runs before trimming, and commas are rejected outright.
            if (url.Length == 0)
                return false;

            if (url.Contains(','))
                return false;

            url = url.Trim();
            int count = 0;

            for (int i = 0; i < url.Length; i++)
            {
                if (url[i] == ':')
                    count++;
            }

            bool did80Hack = false;
            if (count == 1)
            {
                if (url.ToLower().Contains("http://"))
                {
                    url = url + ":80";
                    did80Hack = true;
                }
            }
            if (count == 0)
            {
                if (!url.ToLower().Contains("http://"))
                {
                    url = url + ":80";
                    did80Hack = true;
                }
            }

            if (url.ToLower().Contains("http://") || did80Hack)
            {
                url = url.Replace("http://", "");
            }

            // Exactly one colon must remain, so a URL with a path or an IPv6 address fails.
            string[] parts = url.Split(':');

            if (parts.Length != 2)
                return false;

            try
            {
                // A port containing "none" skips the numeric check, so "NONE:NONE" passes.
                // Otherwise ToUInt16 throws for text or values above 65535.
                if (!parts[1].ToLower().Contains("none"))
                {
                    int id = Convert.ToUInt16(parts[1]);
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
