/*
 * These tests check the settings layer against real files. AppState is pointed at a temp file and
 * a section with Setup. Values go in through AppState.Modify and are flushed with SaveChanges.
 * Setup is then called again on the same file, and AppState.Retrieve reads the values back.
 * SectionName picks the section for the reads and writes that follow, so the order of the
 * assignments matters. IniEditor is tested alone for when it may create sections and keys, and
 * HotKeyManager for saving and loading the default hot keys.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ScreenSharp.AppLevel;
using ScreenSharp.HotKeying;
using ScreenSharp.MiscClasses;
using Xunit;

namespace ScreenSharp.Tests
{
    public class AppLevelTests
    {
        [Fact]
        public void AppStateWritesIniFileAndReadsEveryValueBack()
        {
            // GetTempFileName creates an empty file, so the first Setup starts with no sections at
            // all.
            string file = Path.GetTempFileName();
            AppState.Setup("Global", file);
            AppState.Modify.SetColor("Color", Color.FromArgb(237, 255, 179));
            AppState.Modify.SetRectangle("Rect", new Rectangle(10, 20, 800, 600));
            AppState.Modify.SetSimpleType("Flag", true);
            // After this assignment the next write lands in "Other", so "Flag" is true in Global
            // and false in Other.
            AppState.SectionName = "Other";
            AppState.Modify.SetSimpleType("Flag", false);
            AppState.Modify.SaveChanges();

            // The asserts below read the values only after a second Setup on the same file.
            AppState.Setup("Global", file);
            Assert.Equal(Color.FromArgb(237, 255, 179).ToArgb(), AppState.Retrieve.GetColor("Color", Color.Red).ToArgb());
            Assert.Equal(new Rectangle(10, 20, 800, 600), AppState.Retrieve.GetRectangle("Rect", Rectangle.Empty));
            Assert.True(AppState.Retrieve.GetBool("Flag", false));
            // "Missing" was never written, so the supplied default 7 comes back.
            Assert.Equal(7, AppState.Retrieve.GetInt("Missing", 7));
            AppState.SectionName = "Other";
            Assert.False(AppState.Retrieve.GetBool("Flag", true));
            // "Flag" exists in other sections, but this section was never written, so the default
            // is returned.
            AppState.SectionName = "NoSection";
            Assert.Equal("fallback", AppState.Retrieve.GetString("Flag", "fallback"));
        }

        [Fact]
        public void AppStateRoundTripsFormControls()
        {
            string file = Path.GetTempFileName();
            AppState.Setup("Controls", file);
            var nud = new NumericUpDown { Name = "nud", Maximum = 100, Value = 42 };
            var chk = new CheckBox { Name = "chk", Checked = true };
            var group = new Panel { Name = "grp" };
            var first = new RadioButton();
            var second = new RadioButton();
            group.Controls.Add(first);
            group.Controls.Add(second);
            // Both radio buttons sit in one container, so checking second leaves first unchecked;
            // that checked state is what SubmitContainer records.
            second.Checked = true;
            AppState.Modify.SubmitNumericUpDown(nud);
            AppState.Modify.SubmitCheckBox(chk);
            AppState.Modify.SubmitContainer(group);
            AppState.Modify.SaveChanges();

            AppState.Setup("Controls", file);
            // Every control is changed after saving, so each assert below only passes if the
            // restore put the saved value back.
            nud.Value = 1;
            chk.Checked = false;
            // Checking first unchecks second in the same panel, so the assert on second depends on
            // RestoreContainer.
            first.Checked = true;
            AppState.Retrieve.RestoreNumericUpDown(nud);
            AppState.Retrieve.RestoreCheckBox(chk);
            AppState.Retrieve.RestoreContainer(group);
            Assert.Equal(42, nud.Value);
            Assert.True(chk.Checked);
            Assert.True(second.Checked);
        }

        [Fact]
        public void IniEditorAddsMissingSectionsAndKeysOnlyWhenAllowed()
        {
            // A random name under the temp folder means the file does not exist yet.
            var ini = new IniEditor(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            // With either of the two flags false, the missing section and key are not created.
            // Only the call with both true adds them, and after that an update with both false
            // still changes the value, from "1" to "2".
            ini.ModifyValue("A", "k", "1", false, true);
            Assert.Null(ini.GetValueOfKey("k", "A"));
            ini.ModifyValue("A", "k", "1", true, false);
            Assert.Null(ini.GetValueOfKey("k", "A"));
            ini.ModifyValue("A", "k", "1", true, true);
            ini.ModifyValue("A", "k", "2", false, false);
            Assert.Equal("2", ini.GetValueOfKey("k", "A"));
        }

        [Fact]
        public void HotKeysSavedToFileLoadBackWithTheSameKeys()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var manager = new HotKeyManager();
            // The default set holds five keys with distinct IDs, and Region is on Ctrl+R.
            Misc.SetDefaultHotKeys2(manager);
            manager.SaveToFile(file);

            HotKeyManager loaded = HotKeyManager.LoadFromFile(file);
            Assert.Equal(5, loaded.HotKeys.Length);
            foreach (HotKey key in manager.HotKeys)
            {
                Assert.Equal(key.Sequence, loaded.GetSequenceFromName(key.Name));
            }
            Assert.Equal(new KeySequence(Keys.R, Modifiers.Ctrl), loaded.GetSequenceFromName("Region"));
            // The loaded IDs are projected into a HashSet, so a count of 5 means no two keys share
            // an ID after loading.
            Assert.Equal(5, new System.Collections.Generic.HashSet<int>(System.Linq.Enumerable.Select(loaded.HotKeys, k => k.ID)).Count);
        }
    }
}
