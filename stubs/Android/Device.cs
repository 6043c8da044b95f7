// The console device of the Android host stand-in: prints the screen after each command and takes the user's
// commands (tap, type, check, dialog, date, back, pull, camera, net, open, start, wait, quit) typed or piped.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Device
{
    public sealed class ConsoleDevice
    {
        public const string Commands = "tap <id|text|row>, type <id|label> <text>, check <id|label>, dialog <button|item>, date <dd-mm-yyyy>, back, pull, camera <file>|cancel, net on|off, open <uri>, start <activity>, wait [s], quit";

        readonly Assembly _app;
        readonly string _dataFolder;

        public ConsoleDevice(Assembly app, string dataFolder)
        {
            _app = app;
            _dataFolder = dataFolder;
        }

        public bool Closed { get { return Host.Closed; } }

        // Installs and starts the app: its data folder is the home of the process (Android's files dir).
        public string Start()
        {
            using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser)) store.Open(OpenFlags.ReadOnly);
            var home = Path.GetFullPath(Path.Combine(_dataFolder, "files"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", home); // SpecialFolder.Personal is the files dir, as on Xamarin.Android
            Host.Start(_app, _dataFolder);
            Host.WaitQuiet(2500);
            return Screen();
        }

        public static void Run(Assembly app, string dataFolder, TextReader input, TextWriter output)
        {
            var device = new ConsoleDevice(app, dataFolder);
            output.WriteLine("commands: " + Commands);
            output.Write(device.Start());
            string line;
            while (!device.Closed && (line = input.ReadLine()) != null)
            {
                if (line.Trim() == "quit") break;
                if (line.Trim().Length == 0) continue;
                output.WriteLine("> " + line);
                output.Write(device.Execute(line));
            }
        }

        // Runs one command, waits until the app is quiet and returns the screen.
        public string Execute(string command)
        {
            command = command.Trim();
            string error = null;
            try
            {
                // The app goes on running while the user waits; every other command runs on the UI thread.
                if (command == "wait" || command.StartsWith("wait "))
                    Thread.Sleep(TimeSpan.FromSeconds(command.Length == 4 ? 1 : double.Parse(command.Substring(5), System.Globalization.CultureInfo.InvariantCulture)));
                else Host.Invoke(() => Do(command));
            }
            catch (Exception ex) { error = "! " + (ex is TargetInvocationException t ? t.InnerException : ex).Message; }
            // Starting a screen may hand work to a background thread first (the splash screen does).
            Host.WaitQuiet(command.StartsWith("open ") || command.StartsWith("start ") ? 1500 : 700);
            var screen = Screen();
            return error == null ? screen : error + Environment.NewLine + screen;
        }

        void Do(string command)
        {
            var space = command.IndexOf(' ');
            var verb = space < 0 ? command : command.Substring(0, space);
            var arg = space < 0 ? string.Empty : command.Substring(space + 1).Trim();
            switch (verb)
            {
                case "tap": Tap(arg); break;
                case "type": TypeText(arg); break;
                case "check": Check(arg); break;
                case "dialog": AnswerDialog(arg); break;
                case "date": SetDate(arg); break;
                case "back": Back(); break;
                case "pull":
                    if (!Visible().OfType<ListView>().Any(l => l.Pull())) throw new InvalidOperationException("Nothing here refreshes on a pull");
                    break;
                case "camera": Host.AnswerCapture(arg == "cancel" ? null : Path.GetFullPath(arg)); break;
                case "net": Host.NetworkOn = arg != "off"; break;
                case "open":
                    Host.StartActivity(new Intent(Intent.ActionView, Net.Uri.Parse(arg)).AddFlags(ActivityFlags.NewTask), null, null);
                    break;
                case "start":
                    var type = Host.ActivityTypes.FirstOrDefault(t => t.Name == arg || t.FullName == arg)
                        ?? throw new InvalidOperationException("No activity " + arg);
                    Host.StartActivity(new Intent(Application.Context, type), null, null);
                    break;
                default: throw new InvalidOperationException("Unknown command; commands: " + Commands);
            }
        }

        // ---- what the user sees ----
        static Activity Top { get { return Host.Top; } }

        static IEnumerable<View> Roots
        {
            get
            {
                var top = Top;
                if (top == null) return Enumerable.Empty<View>();
                return new[] { top.CustomTitle ? top.ActivityWindow.Title : null, top.ActivityWindow.Content }.Where(v => v != null);
            }
        }

        static IEnumerable<Dialog> OpenDialogs
        {
            get { return Host.Dialogs.Where(d => !(d.Owner is Activity a) || a == Top).ToList(); }
        }

        // Visible views in screen order; list rows are built from their adapters.
        static IEnumerable<View> Visible()
        {
            foreach (var root in Roots)
                foreach (var v in Walk(root)) yield return v;
        }

        static IEnumerable<View> Walk(View view)
        {
            if (view == null || view.Visibility != ViewStates.Visible) yield break;
            yield return view;
            if (view is ExpandableListView tree) { foreach (var r in tree.BuildTree()) foreach (var v in Walk(r.Value)) yield return v; }
            else if (view is ListView list) { foreach (var r in list.BuildRows()) foreach (var v in Walk(r)) yield return v; }
            else if (view is ViewGroup group) foreach (var c in group.Children.ToList()) foreach (var v in Walk(c)) yield return v;
        }

        public string Screen()
        {
            string text = null;
            Host.Invoke(() => text = Print());
            return text;
        }

        string Print()
        {
            var sb = new StringBuilder();
            foreach (var gone in Host.Dialogs.Where(d => d.Owner is Activity a && a.Finished).ToList())
            {
                Host.Dialogs.Remove(gone);
                Host.Events.Add("dialog on a closed screen: " + DialogText(gone).Replace(Environment.NewLine, " / "));
            }
            var top = Top;
            if (top == null) sb.AppendLine("== (app closed) ==");
            else
            {
                sb.AppendLine("== " + top.Title + " ==");
                foreach (var root in Roots) PrintView(sb, root, "  ");
            }
            foreach (var dialog in OpenDialogs) sb.AppendLine("-- dialog --").AppendLine(DialogText(dialog));
            if (Host.PendingCapture != null) sb.AppendLine("-- camera open: camera <image file> | camera cancel --");
            if (Host.Events.Count > 0)
            {
                sb.AppendLine("-- since the last command --");
                foreach (var e in Host.Events) sb.AppendLine("  " + e);
                Host.Events.Clear();
            }
            return sb.ToString();
        }

        static string DialogText(Dialog dialog)
        {
            var sb = new StringBuilder();
            if (!string.IsNullOrEmpty(dialog.DialogTitle)) sb.AppendLine("  " + dialog.DialogTitle);
            if (dialog is DatePickerDialog date) sb.AppendLine("  date: " + date.Initial.ToString("dd-MM-yyyy") + "  (answer with: date dd-mm-yyyy)");
            else if (dialog is ProgressDialog progress) sb.AppendLine("  (busy) " + progress.Message);
            else if (dialog is AlertDialog alert)
            {
                if (!string.IsNullOrEmpty(alert.Message)) sb.AppendLine("  " + alert.Message);
                if (alert.Items != null) for (var i = 0; i < alert.Items.Length; i++) sb.AppendLine("  " + (i + 1) + ". " + alert.Items[i]);
                var buttons = alert.ButtonTexts.Where(b => b != null).Select(b => "[" + b + "]").ToList();
                if (buttons.Count > 0) sb.AppendLine("  " + string.Join(" ", buttons));
            }
            return sb.ToString().TrimEnd();
        }

        static void PrintView(StringBuilder sb, View view, string indent)
        {
            if (view == null || view.Visibility != ViewStates.Visible) return;
            if (view is ExpandableListView tree)
            {
                foreach (var h in tree.Headers) PrintView(sb, h, indent);
                foreach (var row in tree.BuildTree())
                    sb.AppendLine(indent + (row.Key.Item2 < 0 ? (row.Key.Item1 + 1) + ". " : "  " + (row.Key.Item1 + 1) + "." + (row.Key.Item2 + 1) + " ") + RowText(row.Value));
                return;
            }
            if (view is ListView list)
            {
                var rows = list.BuildRows();
                for (var i = 0; i < rows.Count; i++) sb.AppendLine(indent + (i + 1) + ". " + RowText(rows[i]));
                return;
            }
            var line = Describe(view);
            if (line != null) sb.AppendLine(indent + line.Replace("\n", "\n" + indent));
            if (view is ViewGroup group) foreach (var c in group.Children.ToList()) PrintView(sb, c, indent);
        }

        static string RowText(View row)
        {
            return string.Join(" | ", Walk(row).Select(Describe).Where(d => d != null));
        }

        static string Describe(View view)
        {
            var id = Host.IdName(view.Id);
            var label = id == null ? string.Empty : id + ": ";
            switch (view)
            {
                case CompoundButton box: return label + (box.Checked ? "[x] " : "[ ] ") + box.Text;
                case EditText edit:
                    var value = (edit.InputType & Text.InputTypes.TextVariationPassword) != 0 ? new string('*', edit.Text.Length) : edit.Text;
                    return label + "[" + value + "]" + (value.Length == 0 && !string.IsNullOrEmpty(edit.Hint) ? " (" + edit.Hint + ")" : string.Empty);
                case Button button: return label + "<" + button.Text + ">";
                case TextView text: return text.Text.Length == 0 && id == null ? null : label + text.Text;
                case ImageButton _: return id == null ? "<image button>" : "<" + id + ">";
                case ImageView image: return image.Bitmap != null ? label + "(image " + image.Bitmap.Width + "x" + image.Bitmap.Height + ")" : null;
                default: return null;
            }
        }

        // ---- commands ----
        static View Find(string target)
        {
            var views = Visible().ToList();
            return views.FirstOrDefault(v => Host.IdName(v.Id) == target)
                ?? views.OfType<TextView>().FirstOrDefault(v => v.Text == target && v.HasClickHandler)
                ?? views.OfType<TextView>().FirstOrDefault(v => v.Text == target)
                ?? views.OfType<TextView>().FirstOrDefault(v => string.Equals(v.Text?.Trim(), target, StringComparison.OrdinalIgnoreCase))
                ?? throw new InvalidOperationException("Nothing on the screen is called " + target);
        }

        // A modal dialog takes the touches: the screen below it is refused.
        static void RefuseUnderDialog()
        {
            // A progress dialog does not block taps here, while on Android any shown dialog, a
            // progress dialog included, keeps touches from reaching the activity below it.
            if (OpenDialogs.Any(d => !(d is ProgressDialog))) throw new InvalidOperationException("A dialog is open: answer it with 'dialog …'");
        }

        static void Tap(string target)
        {
            RefuseUnderDialog();
            var m = Regex.Match(target, @"^(\d+)(?:\.(\d+))?$");
            if (m.Success)
            {
                var lists = Visible().OfType<ListView>().ToList();
                var list = lists.FirstOrDefault() ?? throw new InvalidOperationException("No list on the screen");
                var group = int.Parse(m.Groups[1].Value) - 1;
                if (list is ExpandableListView tree)
                {
                    var rows = tree.BuildTree();
                    if (m.Groups[2].Success)
                    {
                        var child = int.Parse(m.Groups[2].Value) - 1;
                        var row = rows.FirstOrDefault(r => r.Key == (group, child));
                        if (row.Value == null) throw new InvalidOperationException("No row " + target);
                        tree.ClickChild(row.Value, group, child);
                    }
                    else tree.ClickGroup(group);
                    return;
                }
                var flat = list.BuildRows();
                if (group < 0 || group >= flat.Count) throw new InvalidOperationException("No row " + target);
                list.PerformItemClick(flat[group], group);
                return;
            }
            var view = Find(target);
            // Nothing here checks whether the view is enabled, while Android gives no click for a
            // touch on a disabled view.
            if (view.HasClickHandler || view is CompoundButton) { view.PerformClick(); return; }
            for (var v = view; v?.Parent != null; v = v.Parent)
            {
                if (v.Parent is ExpandableListView tree)
                {
                    var row = tree.BuildTree().First(r => ReferenceEquals(r.Value, v) || Host.All(r.Value).Any(x => Same(x, view)));
                    if (row.Key.Item2 < 0) tree.ClickGroup(row.Key.Item1); else tree.ClickChild(row.Value, row.Key.Item1, row.Key.Item2);
                    return;
                }
                if (v.Parent is ListView list)
                {
                    var rows = list.BuildRows();
                    var index = rows.FindIndex(r => r != null && Host.All(r).Any(x => Same(x, view)));
                    if (index >= 0) { list.PerformItemClick(rows[index], index); return; }
                }
            }
            // A label clicks the clickable view of its own row (the nearest enclosing group that holds one).
            for (var p = view.Parent; p != null; p = p.Parent)
            {
                var clickable = Walk(p).FirstOrDefault(v => v.HasClickHandler);
                if (clickable != null) { clickable.PerformClick(); return; }
            }
        }

        // Rows are built anew for each look, so a view found before is matched by its id and text.
        static bool Same(View a, View b)
        {
            return ReferenceEquals(a, b) || (a.GetType() == b.GetType() && a.Id == b.Id && (a as TextView)?.Text == (b as TextView)?.Text);
        }

        static View ByLabel(string target, Func<View, bool> kind)
        {
            var views = Visible().ToList();
            var direct = views.FirstOrDefault(v => kind(v) && (Host.IdName(v.Id) == target || (v is CompoundButton c && c.Text == target)));
            if (direct != null) return direct;
            var label = views.OfType<TextView>().FirstOrDefault(v => !kind(v) && string.Equals(v.Text?.Trim(), target, StringComparison.OrdinalIgnoreCase))
                ?? throw new InvalidOperationException("Nothing on the screen is called " + target);
            for (var p = label.Parent; p != null; p = p.Parent)
            {
                var found = Host.All(p).FirstOrDefault(kind);
                if (found != null) return found;
            }
            throw new InvalidOperationException("No field next to " + target);
        }

        static void TypeText(string arg)
        {
            RefuseUnderDialog();
            var views = Visible().ToList();
            // The target is the longest prefix of the argument that names a field; the rest is the text.
            for (var cut = arg.Length; cut > 0; cut = arg.LastIndexOf(' ', cut - 1))
            {
                var target = arg.Substring(0, cut);
                var known = views.Any(v => Host.IdName(v.Id) == target || (v is TextView t && string.Equals(t.Text?.Trim(), target, StringComparison.OrdinalIgnoreCase)));
                if (!known) { if (cut <= 0) break; continue; }
                var edit = (EditText)ByLabel(target, v => v is EditText);
                var text = cut < arg.Length ? arg.Substring(cut + 1) : string.Empty;
                edit.Focus(true);
                edit.Text = text.Length > edit.MaxLength ? text.Substring(0, edit.MaxLength) : text;
                edit.Focus(false);
                return;
            }
            throw new InvalidOperationException("type <id|label> <text>: no field " + arg);
        }

        static void Check(string target)
        {
            RefuseUnderDialog();
            ByLabel(target, v => v is CompoundButton).PerformClick();
        }

        static AlertDialog OpenDialog
        {
            get { return OpenDialogs.OfType<AlertDialog>().LastOrDefault(d => !(d is ProgressDialog)) ?? throw new InvalidOperationException("No dialog is open"); }
        }

        static void AnswerDialog(string answer)
        {
            var dialog = OpenDialog;
            if (dialog.Items != null && int.TryParse(answer, out var item) && item >= 1 && item <= dialog.Items.Length)
            {
                dialog.Dismiss();
                dialog.ItemHandler?.Invoke(dialog, new DialogClickEventArgs(item - 1));
                return;
            }
            for (var i = 0; i < 2; i++)
                if (dialog.ButtonTexts[i] != null && string.Equals(dialog.ButtonTexts[i], answer, StringComparison.OrdinalIgnoreCase))
                {
                    dialog.Dismiss();
                    dialog.Buttons[i]?.Invoke(dialog, new DialogClickEventArgs(-1 - i));
                    return;
                }
            throw new InvalidOperationException("The dialog has no button or item " + answer);
        }

        static void SetDate(string text)
        {
            var dialog = OpenDialogs.OfType<DatePickerDialog>().LastOrDefault() ?? throw new InvalidOperationException("No date dialog is open");
            var date = DateTime.ParseExact(text, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
            dialog.Dismiss();
            dialog.Callback?.Invoke(dialog, new DatePickerDialog.DateSetEventArgs(date));
        }

        static void Back()
        {
            // Back dismisses the last dialog that is not a progress dialog, whether or not it is
            // cancelable and without cancelling it. On Android, back cancels only a cancelable
            // dialog, which also runs its cancel listener, and a cancelable progress dialog is
            // cancelled too.
            var dialog = OpenDialogs.LastOrDefault(d => !(d is ProgressDialog));
            if (dialog != null) { dialog.Dismiss(); return; }
            var top = Top ?? throw new InvalidOperationException("The app is closed");
            top.OnBackPressed();
        }
    }
}
