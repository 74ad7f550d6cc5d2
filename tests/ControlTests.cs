/*
 * Runs every test once for each of the two custom controls, hosting it in a form as the work item
 * form would and driving it through its child controls found by name. Each test gets a fresh
 * in-memory store whose story is titled but unsaved; once saved it takes id 1, so the items a
 * control creates are expected at ids 2 and 3. Template mode and closing prompts open modal forms,
 * which WithSteps answers from timers while ShowDialog blocks. Parallel runs are off because
 * Dialog and Prompt search Application.OpenForms, which all tests share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Controls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MultiTaskControl.Tests
{
    public class ControlTests : IDisposable
    {
        public static readonly TheoryData<Type> Controls = new TheoryData<Type>
        {
            typeof(InBuiltTasks.InBuiltTask),
            typeof(MultiChildWorkItem.MultiChildWorkItem),
        };

        /// <summary>
        /// xUnit builds a new instance for every test, so the store, story and form are never
        /// shared between tests.
        /// </summary>
        private readonly WorkItemStore _store = new WorkItemStore();
        private readonly WorkItem _story;
        private readonly Form _form = new Form();
        private Control _control;

        public ControlTests()
        {
            Project project = _store.AddProject("Demo", "User Story", "Task", "Bug");
            _store.AddLinkType("System.LinkTypes.Hierarchy", "Child", "Parent");
            _store.AddLinkType("System.LinkTypes.Related", "Related", "Related");
            _story = project.WorkItemTypes["User Story"].NewWorkItem();
            // Without a title the stub's Save throws, so Show(saved: true) depends on this; the
            // story keeps Id 0 until it is saved.
            _story.Title = "Story";
        }

        public void Dispose()
        {
            _form.Dispose();
        }

        // As the work item form does: create the control, hand it the work item, show it.
        private void Show(Type controlType, bool saved)
        {
            if (saved)
                _story.Save();
            _control = (Control)Activator.CreateInstance(controlType);
            ((IWorkItemControl)_control).WorkItemDatasource = _story;
            _form.Controls.Add(_control);
            _form.Show();
        }

        private T Find<T>(string name) where T : Control
        {
            // The true argument searches nested children too; Single fails the test when the name
            // is missing or found more than once.
            return (T)_control.Controls.Find(name, true).Single();
        }

        private void Enter(string count, string names, string workItemType, string linkType)
        {
            if (names != null)
                Find<RadioButton>("rdManualWI").Checked = true;
            Find<TextBox>("txtWICount").Text = count;
            Find<TextBox>("txtWINames").Text = names ?? string.Empty;
            Find<ComboBox>("cmbWIType").SelectedItem = workItemType;
            Find<ComboBox>("cmbLinkType").SelectedItem = linkType;
        }

        private void ClickCreate()
        {
            // PerformClick runs the click handler at once; in template mode that handler stays
            // inside its dialogs until they close, so those tests call it through WithSteps.
            Find<Button>("btnCreateSubTask").PerformClick();
        }

        private void AssertSavedWithOneLink(int id, string type, string title, string endName)
        {
            WorkItem item = _store.GetWorkItem(id);
            Assert.Equal(type, item.Type.Name);
            Assert.Equal(title, item.Title);
            Assert.False(item.IsDirty);
            RelatedLink link = (RelatedLink)item.Links.Single();
            Assert.Equal(endName, link.LinkTypeEnd.Name);
            Assert.Equal(_story.Id, link.RelatedWorkItemId);
        }

        private void AssertNothingSavedAfterStory()
        {
            // The story was saved first, and the store numbers each new item one past the count of
            // saved items, so anything created later would sit at the story's id plus one.
            Assert.Throws<KeyNotFoundException>(() => _store.GetWorkItem(_story.Id + 1));
        }

        // The CreateWI dialogs and the closing prompt are modal: each step runs in its turn from a
        // timer of its own that ticks inside ShowDialog, and is done when it returns true. Mono
        // fires no timer again while its tick runs, so while a step runs, the next waits for the
        // prompt that it opens. Once the steps are done, or stuck, what is still open is closed,
        // discarding, so that a broken control fails instead of hanging.
        private static void WithSteps(Action modalAction, params Func<bool>[] steps)
        {
            // next is the index of the step whose turn it is; running counts steps whose body has
            // not yet returned.
            int next = 0, running = 0;
            DateTime deadline = DateTime.Now.AddSeconds(10);
            // Once over is true, the two cleanup actions answer any open prompt with No, then
            // close any open dialog.
            Func<bool> over = () => next == steps.Length || DateTime.Now > deadline;
            var timers = steps.Select((step, index) => (Action)delegate
                {
                    // Example: for MultiChildWorkItem's template test, step 0 clicks Save on an
                    // untitled item and a message box opens inside that click; running is 1, so
                    // step 1 fires only once Prompt finds the box, then step 0 carries on.
                    if (next != index || (running > 0 && Prompt() == null))
                        return;
                    // next moves on before the step runs so that the following timer can fire
                    // inside any modal loop the step opens; a step returning false gives the turn
                    // back to itself for a later tick.
                    next++;
                    running++;
                    if (!step())
                        next = index;
                    running--;
                })
                .Concat(new Action[]
                {
                    delegate { if (over() && Prompt() != null) Prompt().DialogResult = DialogResult.No; },
                    delegate { if (over() && Prompt() == null && Dialog() != null) Dialog().Close(); },
                })
                .Select(action =>
                {
                    // WinForms timers tick on the UI thread, including inside a modal dialog's
                    // message loop, which is how the steps reach dialogs that modalAction is
                    // blocked on.
                    var timer = new Timer { Interval = 50 };
                    timer.Tick += delegate { action(); };
                    timer.Start();
                    return timer;
                }).ToList();
            // Blocks until every dialog it opened is closed; all steps and the cleanup run from
            // timer ticks meanwhile.
            modalAction();
            timers.ForEach(timer => timer.Dispose());
            // Fewer steps done than listed means the deadline ran out or cleanup closed the
            // dialogs early.
            Assert.Equal(steps.Length, next);
        }

        private static Form Dialog()
        {
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Name == "CreateWI" && f.Visible);
        }

        private static Func<bool> InDialog(Action<Form, WorkItemFormControl> action)
        {
            return delegate
            {
                Form dialog = Dialog();
                if (dialog == null)
                    return false;
                // The dialog's fields are reached through the form renderer it keeps under the
                // name workItemFormControl1.
                action(dialog, (WorkItemFormControl)dialog.Controls["workItemFormControl1"]);
                return true;
            };
        }

        private static Form Prompt()
        {
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Text == "Caution" && f.Visible);
        }

        // Under Mono a MessageBox is a modal Form of its own that keeps its text in msgbox_text;
        // setting its result closes it.
        private static Func<bool> AnswerPrompt(DialogResult answer, Action<string> readMessage = null)
        {
            return delegate
            {
                Form prompt = Prompt();
                if (prompt == null)
                    return false;
                readMessage?.Invoke((string)prompt.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(prompt));
                prompt.DialogResult = answer;
                return true;
            };
        }

        private static bool CloseOpenDialog()
        {
            Form dialog = Dialog();
            // Nothing is closed while a prompt is open, so the dialog is closed only after the
            // earlier answer has been handled.
            if (dialog == null || Prompt() != null)
                return false;
            dialog.Close();
            return true;
        }

        private static void ClickSave(Form dialog)
        {
            ((Button)dialog.Controls["btnSaveWI"]).PerformClick();
        }

        [Theory, MemberData(nameof(Controls))]
        public void ShowingTheControlFillsTheListsInTemplateMode(Type controlType)
        {
            Show(controlType, saved: true);

            // The lists are expected in the order the constructor gave the names to AddProject and
            // AddLinkType.
            Assert.Equal(new[] { "User Story", "Task", "Bug" }, Find<ComboBox>("cmbWIType").Items.Cast<string>());
            Assert.Equal(new[] { "System.LinkTypes.Hierarchy", "System.LinkTypes.Related" }, Find<ComboBox>("cmbLinkType").Items.Cast<string>());
            Assert.True(Find<RadioButton>("rdTemplateWI").Checked);
            Assert.False(Find<TextBox>("txtWINames").Enabled);
            Assert.True(Find<Button>("btnCreateSubTask").Enabled);
        }

        [Theory, MemberData(nameof(Controls))]
        public void CreateIsEnabledOnceTheShownWorkItemIsSaved(Type controlType)
        {
            Show(controlType, saved: false);
            Assert.False(Find<Button>("btnCreateSubTask").Enabled);

            // Save raises FieldChanged although no field changed; that event is how the control
            // learns of the save.
            _story.Save();

            Assert.True(Find<Button>("btnCreateSubTask").Enabled);
        }

        [Theory, MemberData(nameof(Controls))]
        public void ShownBeforeAWorkItemIsHandedInTheControlLoadsWithCreateDisabled(Type controlType)
        {
            _control = (Control)Activator.CreateInstance(controlType);
            _form.Controls.Add(_control);
            _form.Show();

            Assert.False(Find<Button>("btnCreateSubTask").Enabled);
        }

        [Theory, MemberData(nameof(Controls))]
        public void ModeButtonsSwitchTheNamesBox(Type controlType)
        {
            Show(controlType, saved: true);

            Find<RadioButton>("rdManualWI").Checked = true;
            Assert.True(Find<TextBox>("txtWINames").Enabled);
            Find<RadioButton>("rdTemplateWI").Checked = true;
            Assert.False(Find<TextBox>("txtWINames").Enabled);
        }

        [Theory, MemberData(nameof(Controls))]
        public void ManualModeCreatesTheNamedItemsLinkedToTheCurrentOne(Type controlType)
        {
            Show(controlType, saved: true);
            // The edit makes the saved story dirty again; the IsDirty check below tells a control
            // that saves it before linking from one that does not.
            _story.Title = "Story, edited";
            // Two lines for a count of 2. The hierarchy type's ends are Child and Parent, and each
            // new item is expected to hold the Parent end pointing at the story.
            Enter("2", "Alpha\r\nBeta", "Task", "System.LinkTypes.Hierarchy");

            ClickCreate();

            AssertSavedWithOneLink(2, "Task", "Alpha", "Parent");
            AssertSavedWithOneLink(3, "Task", "Beta", "Parent");
            Assert.Equal("Active", _store.GetWorkItem(2).State);
            Assert.Equal("Active", _store.GetWorkItem(3).State);
            // InBuiltTask saves the current item's edits before it links to it (WorkItemHelper).
            Assert.Equal(controlType == typeof(MultiChildWorkItem.MultiChildWorkItem), _story.IsDirty);
            Assert.Equal(string.Empty, Find<TextBox>("txtWICount").Text);
            Assert.Equal(string.Empty, Find<TextBox>("txtWINames").Text);
            Assert.Equal(-1, Find<ComboBox>("cmbWIType").SelectedIndex);
            Assert.True(Find<RadioButton>("rdTemplateWI").Checked);
        }

        [Theory, MemberData(nameof(Controls))]
        public void InvalidEntriesAreReportedAndNothingIsSaved(Type controlType)
        {
            Show(controlType, saved: true);
            Label error = Find<Label>("lblError");

            ClickCreate();
            Assert.Contains("Work Item count is not a valid number", error.Text);
            Assert.Contains("Link Type is not selected", error.Text);
            Assert.Contains("WorkItem Type is not selected", error.Text);

            Enter("2", "Alpha", "Task", "System.LinkTypes.Hierarchy");
            ClickCreate();
            // One name for a count of 2 leaves only the mismatch message, matched in full
            // including its trailing \n\r.
            Assert.Equal("Number of WorkItems requested and Number of Names entered do not match!!\n\r", error.Text);

            AssertNothingSavedAfterStory();
        }

        [Theory, MemberData(nameof(Controls))]
        public void TemplateModeSavesEachDialogsItemLinkedToTheCurrentOne(Type controlType)
        {
            Show(controlType, saved: true);
            // The related type has one name for both ends, so each bug is expected to hold the
            // Related end.
            Enter("2", null, "Bug", "System.LinkTypes.Related");
            var newItems = new List<WorkItem>();
            string failedSave = null;
            var steps = new List<Func<bool>>
            {
                InDialog((dialog, fields) =>
                {
                    newItems.Add(fields.Item);
                    ClickSave(dialog);
                    // When the dialog has no label1, the null keeps the message the prompt step
                    // already stored during the Save click above.
                    failedSave = dialog.Controls["label1"]?.Text ?? failedSave;
                    fields.Item.Title = "Bug one";
                    ClickSave(dialog);
                    dialog.Close();
                }),
                InDialog((dialog, fields) =>
                {
                    newItems.Add(fields.Item);
                    fields.Item.Title = "Bug two";
                    ClickSave(dialog);
                    dialog.Close();
                }),
            };
            // InBuiltTask's dialog shows why a save failed in label1, MultiChildWorkItem's in a message box.
            if (controlType == typeof(MultiChildWorkItem.MultiChildWorkItem))
                steps.Insert(1, AnswerPrompt(DialogResult.OK, message => failedSave = message));

            WithSteps(ClickCreate, steps.ToArray());

            Assert.All(newItems, item => Assert.Equal("Bug", item.Type.Name));
            Assert.Equal(new[] { 2, 3 }, newItems.Select(item => item.Id));
            AssertSavedWithOneLink(2, "Bug", "Bug one", "Related");
            AssertSavedWithOneLink(3, "Bug", "Bug two", "Related");
            Assert.Equal("The work item cannot be saved: the field 'Title' is empty.", failedSave);
        }

        [Theory, MemberData(nameof(Controls))]
        public void ClosingADialogWithUnsavedChangesAsks(Type controlType)
        {
            Show(controlType, saved: true);
            Enter("2", null, "Task", "System.LinkTypes.Hierarchy");

            // The steps expect this: closing the untitled first dialog asks, and Yes tries a save
            // that fails on the empty title, leaving it open; closing and Cancel keep it open;
            // closing and No discard it, so the second dialog opens, its item is titled and Yes on
            // close saves it.
            var steps = new List<Func<bool>>
            {
                InDialog((dialog, fields) => dialog.Close()),
                AnswerPrompt(DialogResult.Yes),
                CloseOpenDialog,
                AnswerPrompt(DialogResult.Cancel),
                CloseOpenDialog,
                AnswerPrompt(DialogResult.No),
                InDialog((dialog, fields) => { fields.Item.Title = "Kept"; dialog.Close(); }),
                AnswerPrompt(DialogResult.Yes),
            };
            // Saving the untitled item fails, and MultiChildWorkItem's dialog says so in a message box.
            if (controlType == typeof(MultiChildWorkItem.MultiChildWorkItem))
                steps.Insert(2, AnswerPrompt(DialogResult.OK));

            WithSteps(ClickCreate, steps.ToArray());

            // The discarded first item was never saved, so the kept one takes id 2 and id 3 stays
            // empty.
            AssertSavedWithOneLink(2, "Task", "Kept", "Parent");
            Assert.Throws<KeyNotFoundException>(() => _store.GetWorkItem(3));
        }
    }
}
