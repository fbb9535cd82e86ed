using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Tran837X223A2.Tests
{
    /// <summary>Drives the program's windows and answers its dialogs as a user would.</summary>
    public static class Ui
    {
        public static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");

        private static readonly List<Timer> oPending = new List<Timer>();

        /// <summary>
        /// Answers the next open window that matches, from a WinForms timer, so that it runs inside
        /// the modal loop of the dialog (or the Application.Run) that the code under test started.
        /// </summary>
        public static void Answer(Func<Form, bool> fMatch, Action<Form> fAnswer)
        {
            Timer oTimer = new Timer { Interval = 100 };
            oTimer.Tick += (sender, e) =>
            {
                Form oForm = Application.OpenForms.Cast<Form>().FirstOrDefault(fMatch);
                if (oForm != null)
                {
                    oTimer.Dispose();
                    fAnswer(oForm);
                }
            };
            oTimer.Start();
            oPending.Add(oTimer);
        }

        /// <summary>
        /// Runs what the user does, then drops the answers it left unused, so that a failed step
        /// leaves none behind for the next test.
        /// </summary>
        public static void Run(Action fStep)
        {
            try
            {
                fStep();
            }
            finally
            {
                oPending.ForEach(oTimer => oTimer.Dispose());
                oPending.Clear();
            }
        }

        public static void Click(Form oForm, string sButton)
        {
            Run(((Button)oForm.Controls[sButton]).PerformClick);
        }

        public static void AnswerDialog(Action<Form> fAnswer)
        {
            Answer(oForm => oForm.Modal, fAnswer);
        }

        public static void Press(Form oForm, string sButton)
        {
            Find<Button>(oForm, oButton => oButton.Text == sButton).PerformClick();
        }

        /// <summary>
        /// Clicks a button of the form, answers the dialog it opens first (when given), then presses
        /// OK on the "Done" box.
        /// </summary>
        public static void ClickAndConfirm(Form oForm, string sButton, Action<Form> fAnswerDialog = null)
        {
            Action<Form> fConfirm = oDone => Press(oDone, "OK");
            if (fAnswerDialog == null)
            {
                AnswerDialog(fConfirm);
            }
            else
            {
                AnswerDialog(oDialog =>
                {
                    Answer(oForm2 => oForm2.Modal && oForm2 != oDialog, fConfirm);
                    fAnswerDialog(oDialog);
                });
            }
            Click(oForm, sButton);
        }

        /// <summary>Picks a file with "...": types its path in the open dialog and presses Open.</summary>
        public static void PickFile(Form oForm, string sPath)
        {
            AnswerDialog(oDialog =>
            {
                Find<ComboBox>(oDialog, oBox => oBox.GetType() == typeof(ComboBox) && oBox.DropDownStyle == ComboBoxStyle.DropDown).Text = sPath;
                Press(oDialog, "Open");
            });
            Click(oForm, "btnEdifile");
        }

        /// <summary>Opens the main window, picks the file and translates it.</summary>
        public static void Translate(string sFile)
        {
            using (TranslationForm oForm = new TranslationForm())
            {
                oForm.Show();
                PickFile(oForm, Path.Combine(Data, sFile));
                ClickAndConfirm(oForm, "btnTranslate");
            }
        }

        public static T Find<T>(Control oParent, Func<T, bool> fMatch) where T : Control
        {
            foreach (Control oChild in oParent.Controls)
            {
                T oFound = oChild as T != null && fMatch((T)oChild) ? (T)oChild : Find(oChild, fMatch);
                if (oFound != null)
                {
                    return oFound;
                }
            }
            return null;
        }
    }
}
