using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The tests share a working folder, the forms' static fields and the message box answerer.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SystemInfo.Tests
{
    /// <summary>
    /// What the tests need around the program: a working folder holding the settings it ships,
    /// an answer to the message boxes it opens, and calls to the handlers the forms keep private.
    /// </summary>
    static class Helpers
    {
        public static string NewWorkingFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "SystemInfoTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string file in new string[] { "Custom.xml", "FilesTable.xml" })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(folder, file));
            }
            // Utilities.WriteToLog writes c:\ErrorLog.txt, under MONO_IOMAP the folder "c:" here.
            Directory.CreateDirectory(Path.Combine(folder, "c:"));
            Directory.SetCurrentDirectory(folder);
            return folder + "/";
        }

        /// <summary>
        /// Runs action and closes every message box it opens, on whichever thread; returns their
        /// texts.
        /// </summary>
        public static List<string> MessageBoxes(Action action)
        {
            List<string> texts = new List<string>();
            HashSet<Form> answered = new HashSet<Form>();
            FieldInfo text = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic).GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            using (new System.Threading.Timer(delegate
            {
                try
                {
                    foreach (Form form in new ArrayList(Application.OpenForms))
                    {
                        if (form.GetType().Name == "MessageBoxForm" && form.IsHandleCreated && answered.Add(form))
                        {
                            form.BeginInvoke((MethodInvoker)delegate
                            {
                                lock (texts)
                                {
                                    texts.Add((string)text.GetValue(form));
                                }
                                form.Close();
                            });
                        }
                    }
                }
                catch (InvalidOperationException)
                {
                }
            }, null, 100, 100))
            {
                action();
            }
            return texts;
        }

        /// <summary>
        /// Runs trigger, which opens a dialog of type T, and answers that dialog once it is shown.
        /// </summary>
        public static void WhenShown<T>(Action<T> answer, Action trigger) where T : Form
        {
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    foreach (Form form in new ArrayList(Application.OpenForms))
                    {
                        if (form is T && form.Visible)
                        {
                            timer.Stop();
                            answer((T)form);
                            return;
                        }
                    }
                };
                timer.Start();
                trigger();
            }
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        /// <summary>
        /// A preferences table as Custom.xml holds it: one Name row per chosen category or section.
        /// </summary>
        public static DataTable Chosen(params string[] names)
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name", typeof(string));
            foreach (string name in names)
            {
                table.Rows.Add(name);
            }
            return table;
        }

        /// <summary>
        /// The Value of the row at CategoryID / ItemHeader / ItemSub / Item, or null.
        /// </summary>
        public static string Value(DataTable table, string category, string header, string sub, string item)
        {
            foreach (DataRow row in table.Rows)
            {
                if (row["CategoryID"].ToString() == category && row["ItemHeader"].ToString() == header && row["ItemSub"].ToString() == sub && row["Item"].ToString() == item)
                {
                    return row["Value"].ToString();
                }
            }
            return null;
        }

        public static int Count(DataTable table, string category, string header)
        {
            return table.Select("CategoryID = '" + category + "' AND ItemHeader = '" + header + "'").Length;
        }
    }
}
