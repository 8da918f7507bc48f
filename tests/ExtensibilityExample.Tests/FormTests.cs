/*
 * Drives real Windows Forms on the test thread. One test types into the main form's named inputs,
 * clicks Sign in and Save, and reads the events back from the event area. The other saves through
 * a bare ExtensibilityClient with no session and uses a timer to read and close the error box that
 * the failure opens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ExtensibilityExample.Tests
{
    /// <summary>What needs the display: the main form's buttons, and the error box of a failed call.</summary>
    public class FormTests
    {
        /// <summary>
        /// The search goes through all nested containers, and Single fails the test when no
        /// control, or more than one, carries the name.
        /// </summary>
        private static void Type(Form form, string input, string text)
        {
            form.Controls.Find(input, true).Single().Text = text;
        }

        [Fact]
        public void TheFormSignsInAndSavesThroughItsButtons()
        {
            string path = Path.GetTempFileName();
            using (var form = new MainForm())
            {
                form.Show();
                Type(form, "Client id", "client");
                Type(form, "Client secret", "secret");
                Type(form, "File path", path);
                ((Button)form.Controls.Find("Sign in", true).Single()).PerformClick();
                ((Button)form.Controls.Find("Save", true).Single()).PerformClick();

                string events = form.Controls.Find("Event area", true).Single().Text;
                Assert.Contains("NdLoginResultEvent", events);
                Assert.Contains("NdSaveResultEvent", events);
                Assert.Contains($"OriginalFileName - {path}", events);
            }
        }

        [Fact]
        public void ACallWithNoSessionIsReportedInAnErrorBox()
        {
            var client = new ExtensibilityClient();
            var events = new List<string>();
            client.EventAreaDataChanged += events.Add;
            client.AuthorizationExecutor.SendLoginRequest("Tests", "client", "", null);

            var boxes = new List<string>();
            // This Timer is the Windows Forms one, whose Tick runs on this thread only while
            // messages are pumped, so it catches the box while the save call is still waiting on
            // it.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // ToList copies the matches first, because closing a form changes
                // Application.OpenForms during the loop.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form.Text == "Extensibility error").ToList())
                {
                    boxes.AddRange(box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                        .Where(field => field.FieldType == typeof(string)).Select(field => (string)field.GetValue(box)));
                    box.Close();
                }
            };
            timer.Start();
            client.ServiceExecutor.SendSaveRequest(Path.GetTempFileName(), false);
            timer.Stop();

            // Exactly one text reaches the event area over both calls, and it reports a failure.
            Assert.Contains("Result - Failure", events.Single());
            Assert.Contains("Not signed in: sign in first.", boxes);
        }
    }
}
