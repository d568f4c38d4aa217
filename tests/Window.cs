using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Reset4PC.Tests
{
    /// <summary>
    /// Form1 shown under Xvfb and driven through its own controls, so that the designer's wiring runs.
    /// </summary>
    public sealed class Window : IDisposable
    {
        public readonly Form1 Form = new Form1();

        public Window()
        {
            Form.Show();
        }

        public T Find<T>(string name) where T : Control
        {
            return (T)Form.Controls[name];
        }

        public CheckedListBox Products { get { return Find<CheckedListBox>("checkedListBox1"); } }

        /// <summary>Ticks an item as a click does: its check changes, then it is selected.</summary>
        public void Tick(int index, bool value = true)
        {
            Products.SetItemChecked(index, value);
            Products.SelectedIndex = index;
        }

        /// <summary>Types into the serial box as the keyboard does, one WM_CHAR a character.</summary>
        public void Type(string keys)
        {
            var serial = Find<TextBox>("textBox1");
            var wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (char key in keys)
            {
                wndProc.Invoke(serial, new object[] { Message.Create(serial.Handle, 0x0102, (IntPtr)key, IntPtr.Zero) });
            }
        }

        public string[] Press(string serial)
        {
            Find<TextBox>("textBox1").Text = serial;
            Find<Button>("button1").PerformClick();
            return Results();
        }

        public string[] Results()
        {
            return Find<ListBox>("listBox1").Items.Cast<object>().Select(item => item.ToString().TrimEnd()).ToArray();
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
        }
    }
}
