// Part of the CAD host stand-in's start: typed lines act on the windows that plug-ins open, as a user's
// mouse and keyboard would. While a modal dialog is open (a plug-in's form, or a file dialog) each typed
// line acts on it; at the Command: prompt, "UI <action>" acts on the open palettes and windows.
// Actions ("name" is a control's Name, or its text without '&', spaces and all):
//   name click               click a button, check box, radio button, tool strip or menu item
//   name = text              set a text box's text, pick a list/combo item by its text, a number, a check (true/false)
//   name select text         select the item of a list, list view, tree view or tab control with that text
//   grid row col = text      edit a grid cell as a user does (col: index or column name)
//   grid row col click       click a grid cell (a button or image cell's content)
//   name print               print the control's text, items or rows
//   name hover / name leave  move the mouse onto the control (it enters and moves over it) / off it
//   name key Enter           press a key (a Keys name) in the control
//   type text / enter / escape   type into the focused control / press the accept / the cancel button
//                            (a file dialog goes to an absolute path's folder first, then takes its file's name)
//   print                    print the dialog's text (a message box's message)
// End of input closes an open dialog.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CadHost
{
    internal static class UiDriver
    {
        /// <summary>The dialog that a typed line is acting on (its handler may prompt, or open a dialog of its own).</summary>
        private static Form busy;

        /// <summary>While a modal dialog waits, reads the next typed line and acts on it.</summary>
        internal static void OnIdle(object sender, EventArgs e)
        {
            var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            if (dialog == null || dialog == busy) return;
            var outer = busy;
            busy = dialog;
            try
            {
                AwaitFolderListing(dialog);
                var line = Host.ReadLine("\n" + dialog.Text + "> ");
                if (line == null) dialog.Close();
                else if (line.Trim().Length > 0) Act(new[] { dialog }, line.Trim());
                if (!dialog.IsDisposed && dialog.IsHandleCreated) dialog.BeginInvoke(new Action(() => { }));
            }
            finally { busy = outer; }
        }

        /// <summary>
        /// A file dialog lists its folder on a thread of its own and hands the list to the dialog when done;
        /// closed before that, it fails with no window to hand it to. As a user does, wait until the list is
        /// there (at most five seconds).
        /// </summary>
        private static void AwaitFolderListing(Form dialog)
        {
            const BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
            var view = FileView(dialog);
            var folders = view?.GetType().GetField("vfs", field)?.GetValue(view);
            var lister = folders?.GetType().GetField("worker", field)?.GetValue(folders) as System.Threading.Thread;
            for (int i = 0; lister != null && lister.IsAlive && i < 250; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>The list of a file dialog's folder (null for another dialog).</summary>
        private static ListView FileView(Form dialog) => Walk(dialog).OfType<ListView>().FirstOrDefault(v => v.GetType().Name == "MWFFileView");

        /// <summary>
        /// Types into the focused control. In a file dialog an absolute path first takes the dialog to its folder, as a
        /// user goes there, then the file's name is typed: Mono's dialog refuses an absolute path while it shows a place
        /// that is no folder (its Desktop, where it opens when the last folder it kept is gone).
        /// </summary>
        private static void Type(Form dialog, string text)
        {
            var view = FileView(dialog);
            var folder = view != null && Path.IsPathRooted(text) ? Path.GetDirectoryName(text) : null;
            if (Directory.Exists(folder))
            {
                view.GetType().GetMethod("ChangeDirectory", new[] { typeof(object), typeof(string) }).Invoke(view, new object[] { null, folder });
                AwaitFolderListing(dialog);
                text = Path.GetFileName(text);
            }
            Focused(dialog).Text = text;
        }

        /// <summary>The start's UI command: acts on the open windows that are not modal dialogs.</summary>
        internal static void Command(string line)
        {
            // The windows are painted first, as a user sees them before acting (some show a control only when painted).
            Application.DoEvents();
            Act(Application.OpenForms.Cast<Form>().Where(f => f.Visible).Reverse().ToArray(), line);
        }

        internal static void Act(Form[] windows, string line)
        {
            var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var form = windows.FirstOrDefault();
            try
            {
                switch (words[0].ToLowerInvariant())
                {
                    case "type": Type(form, line.Substring(5)); return;
                    case "print" when words.Length == 1:
                        // A message box draws its message (no control holds it).
                        Host.Output.Write(form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) as string ?? form.Text);
                        return;
                    case "enter": (form.AcceptButton as Button)?.PerformClick(); return;
                    case "escape":
                        if (form.CancelButton is Button b) b.PerformClick(); else form.Close();
                        return;
                }
                // A text may hold spaces ("Export applied adjustment click"): the longest start of the line that names a control.
                object target = null;
                var n = words.Length;
                for (; n > 0 && target == null; n--) target = windows.Select(w => Find(w, string.Join(" ", words.Take(n)))).FirstOrDefault(t => t != null);
                if (target == null) { Host.Output.Write("No control named " + words[0] + "."); return; }
                words = new[] { string.Join(" ", words.Take(n + 1)) }.Concat(words.Skip(n + 1)).ToArray();
                var rest = words.Length > 1 ? line.Substring(line.IndexOf(words[1], words[0].Length, StringComparison.Ordinal)) : "";
                if (target is DataGridView grid && words.Length > 3 && words[3] == "=")
                    EditCell(grid, int.Parse(words[1]), words[2], rest.Substring(rest.IndexOf('=') + 1).Trim());
                else if (target is DataGridView cells && words.Length == 4 && words[3].Equals("click", StringComparison.OrdinalIgnoreCase))
                    ClickCell(cells, int.Parse(words[1]), words[2]);
                else if (words.Length > 1 && words[1] == "=") SetValue(target, rest.Substring(1).Trim());
                else if (words.Length > 1 && words[1].Equals("click", StringComparison.OrdinalIgnoreCase)) Click(target);
                else if (words.Length > 2 && words[1].Equals("select", StringComparison.OrdinalIgnoreCase)) Select(target, rest.Substring(6).Trim());
                else if (words.Length > 1 && words[1].Equals("print", StringComparison.OrdinalIgnoreCase)) Host.Output.Write(Print(target));
                else if (words.Length > 1 && target is Control over && (words[1].Equals("hover", StringComparison.OrdinalIgnoreCase) || words[1].Equals("leave", StringComparison.OrdinalIgnoreCase)))
                    Mouse(over, words[1].Equals("hover", StringComparison.OrdinalIgnoreCase));
                else if (words.Length > 2 && words[1].Equals("key", StringComparison.OrdinalIgnoreCase) && target is Control keyed)
                    Key(keyed, (Keys)Enum.Parse(typeof(Keys), words[2], true));
                else Host.Output.Write("Unknown action: " + line);
            }
            catch (Exception ex) when (!(ex is TargetInvocationException))
            {
                Host.Output.Write("Cannot do \"" + line + "\": " + ex.Message);
            }
        }

        private static Control Focused(Control c) => c is ContainerControl cc && cc.ActiveControl != null ? Focused(cc.ActiveControl) : c;

        private static string Plain(string text) => (text ?? "").Replace("&", "");

        /// <summary>The control, tool strip item or menu item with that name (or that text).</summary>
        private static object Find(Control root, string name)
        {
            var all = Walk(root).ToList();
            return all.FirstOrDefault(o => NameOf(o) == name)
                ?? all.FirstOrDefault(o => string.Equals(NameOf(o), name, StringComparison.OrdinalIgnoreCase))
                ?? all.FirstOrDefault(o => string.Equals(Plain(TextOf(o)), name, StringComparison.OrdinalIgnoreCase));
        }

        private static string NameOf(object o) => o is Control c ? c.Name : (o as ToolStripItem)?.Name;
        private static string TextOf(object o) => o is Control c ? c.Text : (o as ToolStripItem)?.Text;

        private static IEnumerable<object> Walk(Control c)
        {
            yield return c;
            if (c is ToolStrip ts) foreach (var i in Items(ts.Items)) yield return i;
            if (c.ContextMenuStrip != null) foreach (var i in Items(c.ContextMenuStrip.Items)) yield return i;
            foreach (Control child in c.Controls) foreach (var o in Walk(child)) yield return o;
        }

        private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripItem i in items)
            {
                yield return i;
                if (i is ToolStripDropDownItem d) foreach (var s in Items(d.DropDownItems)) yield return s;
            }
        }

        private static void Click(object target)
        {
            switch (target)
            {
                case ToolStripItem item: item.PerformClick(); break;
                case Button button: button.PerformClick(); break;
                case Control c:
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
                    break;
            }
        }

        /// <summary>Moves the mouse onto the control (it enters and moves over it) or off it.</summary>
        private static void Mouse(Control c, bool onto)
        {
            Action<string, EventArgs> raise = (name, e) => typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
            if (!onto) { raise("OnMouseLeave", EventArgs.Empty); return; }
            raise("OnMouseEnter", EventArgs.Empty);
            raise("OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, c.Width / 2, c.Height / 2, 0));
        }

        /// <summary>Presses a key in a control as the keyboard does: key down, then key up.</summary>
        private static void Key(Control c, Keys key)
        {
            foreach (var name in new[] { "OnKeyDown", "OnKeyUp" })
                typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new KeyEventArgs(key) });
        }

        private static void SetValue(object target, string text)
        {
            switch (target)
            {
                case ComboBox combo:
                    var index = combo.FindStringExact(text);
                    if (index >= 0) combo.SelectedIndex = index; else combo.Text = text;
                    break;
                case NumericUpDown number: number.Value = decimal.Parse(text, System.Globalization.CultureInfo.InvariantCulture); break;
                case CheckBox check: check.Checked = bool.Parse(text); break;
                case RadioButton radio: radio.Checked = bool.Parse(text); break;
                case ToolStripItem item: item.Text = text; break;
                case Control c: c.Text = text; break;
            }
        }

        private static void Select(object target, string text)
        {
            switch (target)
            {
                case ListBox list: list.SelectedIndex = list.FindStringExact(text); break;
                case ComboBox combo: combo.SelectedIndex = combo.FindStringExact(text); break;
                case TabControl tabs: tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().First(p => p.Text == text); break;
                case ListView view:
                    view.SelectedItems.Clear();
                    view.Items.Cast<ListViewItem>().First(i => i.Text == text).Selected = true;
                    break;
                case TreeView tree: tree.SelectedNode = Nodes(tree.Nodes).First(n => n.Text == text); break;
                case DataGridView grid:
                    // As a click on the row's header: the row's first cell becomes current and the row is selected.
                    grid.CurrentCell = grid.Rows[int.Parse(text)].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                    if (grid.SelectionMode != DataGridViewSelectionMode.FullRowSelect && grid.SelectionMode != DataGridViewSelectionMode.RowHeaderSelect) break;
                    grid.ClearSelection();
                    grid.Rows[int.Parse(text)].Selected = true;
                    break;
            }
        }

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes) =>
            nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));

        /// <summary>Edits a cell as a user does: makes it current, types the text in its editor, ends the edit.</summary>
        private static void EditCell(DataGridView grid, int row, string column, string text)
        {
            var col = int.TryParse(column, out var c) ? c : grid.Columns[column].Index;
            if (row >= grid.Rows.Count - (grid.AllowUserToAddRows ? 1 : 0) && grid.AllowUserToAddRows) row = grid.Rows.Count - 1;
            // Typing into the new row makes it a row of its own (Mono's grid does not when the text is set in code).
            if (grid.Rows[row].IsNewRow && grid.DataSource == null) row = grid.Rows.Add();
            var cell = grid.Rows[row].Cells[col];
            var list = cell is DataGridViewComboBoxCell;
            // A grid that edits on enter is already editing the cell once it is current.
            var editing = false;
            try
            {
                grid.CurrentCell = cell;
                if (cell is DataGridViewCheckBoxCell check && bool.TryParse(text, out var on))
                {
                    // A check box is clicked, not typed in: it takes its true or false value.
                    cell.Value = on ? check.TrueValue ?? true : check.FalseValue ?? false;
                    return;
                }
                editing = (grid.IsCurrentCellInEditMode || grid.BeginEdit(true)) && grid.EditingControl != null;
            }
            catch (Exception) when (list)
            {
                // A list cell that Mono's grid cannot edit is made current without editing, and takes the value.
                var mode = grid.EditMode;
                grid.EditMode = DataGridViewEditMode.EditProgrammatically;
                grid.CurrentCell = cell;
                grid.EditMode = mode;
            }
            if (editing && grid.EditingControl is ComboBox box && box.FindStringExact(text) >= 0) box.SelectedIndex = box.FindStringExact(text);
            else if (editing) grid.EditingControl.Text = text;
            else cell.Value = text;
            Commit(grid, list);
        }

        /// <summary>Ends the edit as a user's leaving the cell does, the cell dirty first.</summary>
        private static void Commit(DataGridView grid, bool list)
        {
            grid.NotifyCurrentCellDirty(true);
            // Mono's grid does not mark the current cell dirty when its editor changes, as the host's does while a user types.
            var dirty = typeof(DataGridView).GetField("isCurrentCellDirty", BindingFlags.NonPublic | BindingFlags.Instance);
            if ((grid.IsCurrentCellInEditMode || list) && dirty != null)
            {
                dirty.SetValue(grid, true);
                typeof(DataGridView).GetMethod("OnCurrentCellDirtyStateChanged", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { EventArgs.Empty });
            }
            grid.EndEdit();
            dirty?.SetValue(grid, false);
        }

        /// <summary>Clicks a cell as a user does: makes it current, then its click and content click events.</summary>
        private static void ClickCell(DataGridView grid, int row, string column)
        {
            var col = int.TryParse(column, out var c) ? c : grid.Columns[column].Index;
            grid.CurrentCell = grid.Rows[row].Cells[col];
            foreach (var name in new[] { "OnCellClick", "OnCellContentClick" })
                typeof(DataGridView).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(col, row) });
        }

        private static string Print(object target)
        {
            switch (target)
            {
                case DataGridView grid:
                    return string.Join("\n", grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r =>
                        string.Join("\t", r.Cells.Cast<DataGridViewCell>().Where(x => x.Visible).Select(x => x.FormattedValue))));
                case ListBox list: return string.Join("\n", list.Items.Cast<object>().Select(list.GetItemText));
                case ComboBox combo: return combo.Text + "\n" + string.Join("\n", combo.Items.Cast<object>().Select(combo.GetItemText));
                case ListView view: return string.Join("\n", view.Items.Cast<ListViewItem>().Select(i => string.Join("\t", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
                case TreeView tree: return string.Join("\n", Nodes(tree.Nodes).Select(n => new string(' ', n.Level * 2) + n.Text));
                case CheckBox check: return check.Text + ": " + check.Checked;
                default: return TextOf(target);
            }
        }
    }
}
