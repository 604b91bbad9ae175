using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using DataExchange;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Helpers for the option dialogs; a test class that derives from it puts the saved settings back.
    /// </summary>
    public abstract class Dialogs : IDisposable
    {
        private readonly Dictionary<string, object> savedSettings = new Dictionary<string, object>();

        protected Dialogs()
        {
            foreach (SettingsProperty property in Settings.Default.Properties)
            {
                savedSettings[property.Name] = Settings.Default[property.Name];
            }
        }

        public void Dispose()
        {
            foreach (var setting in savedSettings)
            {
                Settings.Default[setting.Key] = setting.Value;
            }
            Settings.Default.Save();
        }

        protected static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        protected static void ClickOk(Form form)
        {
            Find<Button>(form, "btnOk").PerformClick();
        }

        /// <summary>
        /// Answers the next modal dialog of type TForm: sets its choices, then clicks OK.
        /// </summary>
        protected static void AnswerDialog<TForm>(Action<TForm> answer) where TForm : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                TForm form = Application.OpenForms.OfType<TForm>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Dispose();
                answer(form);
                ClickOk(form);
            };
            timer.Start();
        }
    }
}
