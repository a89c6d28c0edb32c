/*
 * Reads and writes settings and control states in one section of an INI file through a single
 * shared IniEditor. Setup must run first, because it creates the editor for a file name and sets
 * the section that every read and write uses. Retrieve looks up a key's text and parses it,
 * returning the caller's fallback when the lookup gives null or text that does not parse. Modify
 * stores values as text, with points, sizes, rectangles and colors as comma-separated integers,
 * and SaveChanges hands off to the editor's Save. Controls are keyed by their Name, so each saved
 * control needs a distinct name within the section.
 */
using System.IO;
using System.Windows.Forms;
using System;
using System.Drawing;
using ScreenSharp.AppControls;

namespace ScreenSharp.AppLevel {

    public static class AppState {

        /// <summary>
        /// Shared by Retrieve and Modify; it stays null until Setup, so any read or write before
        /// Setup throws NullReferenceException.
        /// </summary>
        static IniEditor _iniEditor;

        /// <summary>
        /// Section used by every lookup and write; changing it between calls switches sections
        /// within the same file.
        /// </summary>
        public static string SectionName { get; set; }

        /// <summary>
        /// Replaces any earlier editor, so calling it again points all later reads and writes at
        /// the new file.
        /// </summary>
        public static void Setup(string sectionName, string fileName) {
            _iniEditor = new IniEditor(fileName);
            AppState.SectionName = sectionName;
        }

        #region Retrieve From File
        public static class Retrieve {

            public static bool GetBool(string key, bool fallBack) {

                string re = AppState._iniEditor.GetValueOfKey(key, AppState.SectionName);
                bool res;

                // bool.TryParse returns false for null and accepts any casing, so the
                // "True"/"False" text that SetSimpleType writes reads back correctly.
                if (bool.TryParse(re, out res)) {
                    return res;
                }

                return fallBack;
            }

            public static string GetString(string key, string fallBack) {

                string re = AppState._iniEditor.GetValueOfKey(key, AppState.SectionName);

                // Only null falls back; a stored empty string is returned as empty.
                if (re == null) {
                    return fallBack;
                }

                return re;
            }

            public static int GetInt(string key, int fallBack) {

                var re = AppState._iniEditor.GetValueOfKey(key, AppState.SectionName);
                int res = 0;

                if (int.TryParse(re, out res)) {
                    return res;
                }

                return fallBack;
            }

            public static double GetDouble(string key, double fallBack) {

                var re = AppState._iniEditor.GetValueOfKey(key, AppState.SectionName);
                double res = 0;

                // Parsing uses the current culture, as does the ToString in SetSimpleType, so
                // numbers read back as written while the culture stays the same.
                if (double.TryParse(re, out res)) {
                    return res;
                }

                return fallBack;
            }

            public static float GetFloat(string key, float fallBack) {

                var re = AppState._iniEditor.GetValueOfKey(key, AppState.SectionName);
                float res = 0;

                if (float.TryParse(re, out res)) {
                    return res;
                }

                return fallBack;
            }

            public static decimal GetDecimal(string key, decimal fallBack) {

                var re = AppState._iniEditor.GetValueOfKey(key, AppState.SectionName);
                decimal res = 0;

                if (decimal.TryParse(re, out res)) {
                    return res;
                }

                return fallBack;
            }

            public static Color GetColor(string key, Color fallBack) {

                var re = AppState._iniEditor.GetValueOfKey(key, AppState.SectionName);
                Color col;

                if (re != null) {

                    // Expects "R,G,B" as SetColor writes it; for example "255,128,0" gives
                    // Color.FromArgb(255, 128, 0).
                    var prts = re.Split(',');

                    if (prts.Length > 0) {
                        // Fewer than three parts, non-numeric parts, or a component outside 0..255
                        // all throw inside this try, and each case yields the fallback; parts
                        // after the third are ignored.
                        try {
                            var r = int.Parse(prts[0]);
                            var g = int.Parse(prts[1]);
                            var b = int.Parse(prts[2]);

                            col = Color.FromArgb(r, g, b);
                        } catch {
                            col = fallBack;
                        }
                    } else {
                        return fallBack;
                    }
                } else {
                    return fallBack;
                }

                return col;
            }

            public static Point GetPoint(string key, Point fallBack) {

                var re = AppState._iniEditor.GetValueOfKey(key, AppState.SectionName);
                Point pnt;

                if (re != null) {

                    var prts = re.Split(',');

                    if (prts.Length > 0) {
                        try {
                            // Expects "x,y", for example "10,20"; int.Parse allows surrounding
                            // spaces, so "10, 20" also works, while a single part throws and gives
                            // the fallback.
                            var x = int.Parse(prts[0]);
                            var y = int.Parse(prts[1]);

                            pnt = new Point(x, y);
                        } catch {
                            pnt = fallBack;
                        }
                    } else {
                        return fallBack;
                    }
                } else {
                    return fallBack;
                }

                return pnt;
            }

            public static Size GetSize(string key, Size fallBack) {

                // Size is stored in the same "x,y" form as a Point, and the explicit conversions
                // map X and Y to Width and Height.
                return (Size)GetPoint(key, (Point)fallBack);
            }

            public static Rectangle GetRectangle(string key, Rectangle fallBack) {

                var re = AppState._iniEditor.GetValueOfKey(key, AppState.SectionName);
                Rectangle rect;

                if (re != null) {

                    var prts = re.Split(',');

                    if (prts.Length > 0) {
                        // Expects "x,y,width,height" as SetRectangle writes it; "100,50,800,600"
                        // gives location (100,50) and size 800 by 600.
                        try {
                            var x = int.Parse(prts[0]);
                            var y = int.Parse(prts[1]);
                            var w = int.Parse(prts[2]);
                            var h = int.Parse(prts[3]);

                            rect = new Rectangle(x, y, w, h);
                        } catch {
                            rect = fallBack;
                        }
                    } else {
                        return fallBack;
                    }
                } else {
                    return fallBack;
                }

                return rect;
            }

            public static void RestoreNumericUpDown(NumericUpDown NUD) {

                string val = AppState._iniEditor.GetValueOfKey(NUD.Name, AppState.SectionName);
                decimal res = 0;

                // A missing or unparsable entry leaves the control's current value untouched.
                if (decimal.TryParse(val, out res)) {
                    NUD.Value = res;
                }


            }

            public static void RestoreTextBox(TextBox textBox) {

                string val = AppState._iniEditor.GetValueOfKey(textBox.Name, AppState.SectionName);

                // A stored empty string is applied and clears the box; only null keeps the current
                // text.
                if (val != null) {
                    textBox.Text = val;
                }

            }

            public static void RestoreForm(Form form) {

                // The form's current bounds serve as the fallback, so a missing or malformed entry
                // leaves the form where it is.
                form.Bounds = GetRectangle(form.Name, form.Bounds);

            }

            public static void RestoreCheckBox(CheckBox chkBox) {

                // The current checked state is the fallback, so a missing or unparsable entry
                // changes nothing.
                chkBox.Checked = AppState.Retrieve.GetBool(chkBox.Name, chkBox.Checked);
            }

            public static void RestoreContainer(Control container) {

                // The stored number is the 1-based position among radio-button children in
                // Controls order, with other controls skipped; 2 checks the second radio button,
                // while 0, a negative number or one past the count checks none.
                string val = AppState._iniEditor.GetValueOfKey(container.Name, AppState.SectionName);
                int res = 0;

                if (int.TryParse(val, out res)) {

                    int cnt = 0;

                    foreach (Control ctrl in container.Controls) {

                        var rdBtn = ctrl as RadioButton;

                        if (rdBtn != null) {
                            cnt++;

                            if (cnt == res) {
                                rdBtn.Checked = true;
                                break;
                            }
                        }
                    }
                }
            }

            public static void RestoreColorPicker(ColorPicker colorPicker) {

                var col = GetColor(colorPicker.Name, colorPicker.SelectedColor);
                colorPicker.SelectedColor = col;
            }

        }
        #endregion

        #region Save To File
        public static class Modify {

            public static void SaveChanges() {

                AppState._iniEditor.Save();
            }

            public static void SetSimpleType(string key, object obj) {
                // Stores the value's ToString text, so a bool becomes "True" or "False" and
                // numbers follow the current culture, matching what the Get methods parse; a null
                // obj throws here.
                AppState._iniEditor.ModifyValue(AppState.SectionName, key, obj.ToString(), true, true);
            }

            public static void SetColor(string key, Color color) {
                // Alpha is not written, so a color read back by GetColor is always fully opaque.
                var re = color.R + "," + color.G + "," + color.B;
                AppState._iniEditor.ModifyValue(AppState.SectionName, key, re, true, true);
            }

            public static void SetPoint(string key, Point pos) {
                var val = pos.X + "," + pos.Y;
                AppState._iniEditor.ModifyValue(AppState.SectionName, key, val, true, true);
            }

            public static void SetSize(string key, Size size) {
                // Reuses the point form, so the key holds "width,height".
                SetPoint(key, (Point)size);
            }

            public static void SetRectangle(string key, Rectangle rect) {
                var val = rect.X + "," + rect.Y + "," + rect.Width + "," + rect.Height;
                AppState._iniEditor.ModifyValue(AppState.SectionName, key, val, true, true);
            }

            public static void SubmitNumericUpDown(NumericUpDown NUD) {

                // Decimal text in the current culture, which RestoreNumericUpDown parses back with
                // decimal.TryParse.
                AppState._iniEditor.ModifyValue(AppState.SectionName, NUD.Name, NUD.Value.ToString(), true, true);
            }

            public static void SubmitTextBox(TextBox textBox) {

                // The whole text is stored, including an empty string, which RestoreTextBox then
                // applies.
                AppState._iniEditor.ModifyValue(AppState.SectionName, textBox.Name, textBox.Text, true, true);
            }

            public static void SubmitForm(Form form) {

                SetRectangle(form.Name, form.Bounds);
            }

            public static void SubmitCheckBox(CheckBox chkBox) {

                // Writes "True" or "False" through SetSimpleType, which GetBool parses.
                SetSimpleType(chkBox.Name, chkBox.Checked);
            }

            /// <summary>
            /// Counts radio buttons up to and including the checked one, so a checked third radio
            /// child stores 3, and none checked stores 0; a container without radio buttons writes
            /// nothing.
            /// </summary>
            public static void SubmitContainer(Control container) {

                int cnt = 0;
                int checkedAt = 0;

                foreach (Control ctrl in container.Controls) {

                    var rdBtn = ctrl as RadioButton;

                    if (rdBtn != null) {

                        cnt++;

                        if (rdBtn.Checked) {
                            checkedAt = cnt;
                            break;
                        }
                    }
                }

                if (cnt > 0) {
                    SetSimpleType(container.Name, checkedAt);
                }

            }

            public static void SubmitColorPicker(ColorPicker colorPicker) {
                // Stored as "R,G,B" under the picker's Name, dropping alpha.
                SetColor(colorPicker.Name, colorPicker.SelectedColor);
            }
        }
        #endregion
    }
}
