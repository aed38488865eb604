/*
 * Shows one Command as a row of a ListView; setting Command rewrites the row's columns from that
 * command, so the row always matches the command assigned last.
 */
using System;
using System.Windows.Forms;

using IXNOZA.Media.Launcher.Commands;

namespace IXNOZA.Media.Launcher
{
    public class CommandListViewItem : ListViewItem
    {
        private Command _command = null;

        public CommandListViewItem(Command c)
        {
            Command = c;
        }

        public virtual Command Command
        {
            get
            {
                return _command;
            }
            set
            {
                _command = value;
                // Clearing first lets the setter run again without piling up extra columns; Text
                // then fills the first column with the preference, followed by trigger, name,
                // condition count and step count.
                SubItems.Clear();
                Text = _command.Preference.ToString();
                SubItems.Add(new ListViewItem.ListViewSubItem() { Text = _command.Trigger().ToString().ToUpper() });
                SubItems.Add(_command.Name);
                SubItems.Add(_command.Conditions.Length.ToString());
                SubItems.Add(_command.Steps.Length.ToString());
            }
        }
    }
}
