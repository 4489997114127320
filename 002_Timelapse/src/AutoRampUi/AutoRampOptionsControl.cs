/*
 * Edits an AutoRampOptions object through a panel of check boxes, radio buttons and number boxes,
 * with "?" buttons that explain an option and pickers for two external programs. A caller assigns
 * Options: the setter copies each field into the controls, sets which controls are enabled, and
 * clamps numbers to their ranges. Reading Options copies the control states back into that same
 * object and returns it. The Av and AE-mode "?" buttons write Explained flags straight into the
 * shared object and unlock the matching controls. One rule decides whether the external-switch
 * group is enabled, and the setter and three CheckedChanged handlers each recompute it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using PellaTo;

#nullable disable
namespace AutoRampUi;

public class AutoRampOptionsControl : UserControl
{
    /// <summary>
    /// The one options object shared by the setter, the getter and the explain handlers. It stays
    /// null until Options is first assigned, so reading Options or clicking the Av or AE-mode "?"
    /// buttons before then throws NullReferenceException.
    /// </summary>
    private AutoRampOptions settings;
    private Panel panel;
    private CheckBox checkBoxSkipRawInCameraHDR;
    private CheckBox checkBoxEnableAutoRampHDR;
    private CheckBox checkBoxShowTEVScriptControls;
    private CheckBox checkBoxUseISOCalibrationTable;
    private CheckBox checkBoxUseISOSmallSteps;
    private CheckBox checkBoxUseISOWithNDFilters;
    private Button buttonExplainAvRamping;
    private CheckBox checkBoxEnableAvRamping;
    private CheckBox checkBoxShowWizard;
    private CheckBox checkBoxUseTwilightSensitivity;
    private Label labelMinimumTwilightInterval;
    private NumericUpDown numericUpDownMinimumTwilightInterval;
    private NumericUpDown numericUpDownRamperMaxTwilightSunAngle;
    private Label label2;
    private NumericUpDown numericUpDownRamperMinTwilightSunAngle;
    private Label label6;
    private Label label11;
    private Label label22;
    private CheckBox checkBoxUseAvSmallSteps;
    private RadioButton radioButtonUseCosineAvRamp;
    private RadioButton radioButtonUseLogAvRamp;
    private RadioButton radioButtonUseLinearAvRamp;
    private Button buttonExplainManuallySwitchAEMode;
    private CheckBox checkBoxManuallySwitchAEMode;
    private CheckBox checkBoxDiurnalMode;
    private Button buttonExplaindDiurnalMode;
    private NumericUpDown numericUpDownNonDiurnalDeltaStops;
    private NumericUpDown numericUpDownMinimumDiurnalChangeInterval;
    private Button buttonExplainExternallySwitchAEMode;
    private CheckBox checkBoxExternallySwitchAEMode;
    private Label label4;
    private Label label3;
    private OpenFileDialog openFileDialogForExec;
    private GroupBox groupBoxExternalSwitch;
    private Button buttonTestSwitchToManual;
    private Button buttonSwitchToManual;
    private TextBox textBoxSwitchToManual;
    private Label label5;
    private Button buttonTestSwitchToBulb;
    private Label label7;
    private Button buttonSwitchToBulb;
    private TextBox textBoxSwitchToBulb;
    private CheckBox checkBoxRecalcProgramPlanOnBegin;
    private Panel panelAEModeMethod;
    private RadioButton radioButtonSetRegistry;
    private RadioButton radioButtonRunProgram;
    private bool nowSavingSettings;
    private IContainer components;

    /// <summary>
    /// The caller gets back the same instance it assigned, changed in place, not a new copy.
    /// </summary>
    public AutoRampOptions Options
    {
        // The Explained flags are not written here because the "?" handlers set them on the object
        // directly. The linear ramp choice has no field of its own: it is stored as both
        // UseLogAvRamp and UseCosineAvRamp being false.
        get
        {
            this.settings.UseISOWithNDFilters = this.checkBoxUseISOWithNDFilters.Checked;
            this.settings.UseISOSmallSteps = this.checkBoxUseISOSmallSteps.Checked;
            this.settings.UseAvSmallSteps = this.checkBoxUseAvSmallSteps.Checked;
            this.settings.UseISOCalibrationTable = this.checkBoxUseISOCalibrationTable.Checked;
            this.settings.ShowTEVScriptControls = this.checkBoxShowTEVScriptControls.Checked;
            this.settings.EnableAutoRampHDR = this.checkBoxEnableAutoRampHDR.Checked;
            this.settings.SkipRawInCameraHDR = this.checkBoxSkipRawInCameraHDR.Checked;
            this.settings.ManuallySwitchAEMode = this.checkBoxManuallySwitchAEMode.Checked;
            this.settings.ExternallySwitchAEMode = this.checkBoxExternallySwitchAEMode.Checked;
            this.settings.SwitchToBulb = string.Copy(this.textBoxSwitchToBulb.Text);
            this.settings.SwitchToManual = string.Copy(this.textBoxSwitchToManual.Text);
            this.settings.RunAEModeProgram = this.radioButtonRunProgram.Checked;
            this.settings.SetAEModeRegistry = this.radioButtonSetRegistry.Checked;
            this.settings.EnableAvRamping = this.checkBoxEnableAvRamping.Checked;
            this.settings.UseLogAvRamp = this.radioButtonUseLogAvRamp.Checked;
            this.settings.UseCosineAvRamp = this.radioButtonUseCosineAvRamp.Checked;
            this.settings.ShowWizard = this.checkBoxShowWizard.Checked;
            this.settings.UseTwilightSensitivity = this.checkBoxUseTwilightSensitivity.Checked;
            this.settings.MinimumTwilightIntervalSeconds = (double)this.numericUpDownMinimumTwilightInterval.Value;
            this.settings.RamperMaxTwilightSunAngle = (double)this.numericUpDownRamperMaxTwilightSunAngle.Value;
            this.settings.RamperMinTwilightSunAngle = (double)this.numericUpDownRamperMinTwilightSunAngle.Value;
            this.settings.DiurnalMode = this.checkBoxDiurnalMode.Checked;
            // The interval box has no decimal places, so this cast to int loses nothing in normal
            // use.
            this.settings.MinimumDiurnalChangeIntervalMinutes = (int)this.numericUpDownMinimumDiurnalChangeInterval.Value;
            this.settings.NonDiurnalDeltaStops = (double)this.numericUpDownNonDiurnalDeltaStops.Value;
            this.settings.RecalcProgramPlanOnBegin = this.checkBoxRecalcProgramPlanOnBegin.Checked;
            return this.settings;
        }
        // Simple flags are copied first, then the enabled states that depend on the Explained
        // flags, then the number boxes. Each number box gets its new Minimum and Maximum before
        // its Value, so Fix clamps against the new range.
        set
        {
            this.settings = value;
            this.checkBoxUseISOWithNDFilters.Checked = this.settings.UseISOWithNDFilters;
            this.checkBoxUseISOSmallSteps.Checked = this.settings.UseISOSmallSteps;
            this.checkBoxUseAvSmallSteps.Checked = this.settings.UseAvSmallSteps;
            this.checkBoxUseISOCalibrationTable.Checked = this.settings.UseISOCalibrationTable;
            this.checkBoxShowTEVScriptControls.Checked = this.settings.ShowTEVScriptControls;
            this.checkBoxEnableAutoRampHDR.Checked = this.settings.EnableAutoRampHDR;
            this.checkBoxSkipRawInCameraHDR.Checked = this.settings.SkipRawInCameraHDR;
            this.nowSavingSettings = this.settings.EnableAvRamping;
            // Aperture ramping stays disabled until its "?" button has been answered Yes once,
            // since that answer sets EnableAvRampingExplained.
            this.checkBoxEnableAvRamping.Enabled = this.settings.EnableAvRampingExplained;
            this.checkBoxEnableAvRamping.Checked = this.settings.EnableAvRamping;
            this.checkBoxManuallySwitchAEMode.Enabled = this.settings.ExplainManuallySwitchAEMode;
            this.checkBoxManuallySwitchAEMode.Checked = this.settings.ManuallySwitchAEMode;
            this.checkBoxExternallySwitchAEMode.Enabled = this.settings.ExplainExternallySwitchAEMode || this.settings.ExplainExternallySwitchAEMode;
            // External switching shows as checked only when manual switching is also on. This
            // matches the Yes branch of the external "?" button, which checks both boxes.
            this.checkBoxExternallySwitchAEMode.Checked = this.settings.ExternallySwitchAEMode && this.settings.ManuallySwitchAEMode;
            this.checkBoxRecalcProgramPlanOnBegin.Checked = this.settings.RecalcProgramPlanOnBegin;
            // This reads settings.RunAEModeProgram rather than the radio button, because the radio
            // buttons are only loaded further down. Changing the check box above has already run
            // its CheckedChanged handler against the radio buttons' old state, and this line
            // corrects that.
            this.groupBoxExternalSwitch.Enabled = this.checkBoxExternallySwitchAEMode.Checked && this.settings.RunAEModeProgram;
            // SwitchToBulb and SwitchToManual must not be null, since string.Copy throws
            // ArgumentNullException on null.
            this.textBoxSwitchToBulb.Text = string.Copy(this.settings.SwitchToBulb);
            this.textBoxSwitchToManual.Text = string.Copy(this.settings.SwitchToManual);
            this.panelAEModeMethod.Enabled = this.checkBoxExternallySwitchAEMode.Checked;
            // Setting these radio buttons raises their CheckedChanged handlers, which recompute
            // the group's enabled state from the controls that are now loaded.
            this.radioButtonRunProgram.Checked = this.settings.RunAEModeProgram;
            this.radioButtonSetRegistry.Checked = this.settings.SetAEModeRegistry;
            this.radioButtonUseLinearAvRamp.Enabled = this.settings.EnableAvRampingExplained;
            this.radioButtonUseLogAvRamp.Enabled = this.settings.EnableAvRampingExplained;
            this.radioButtonUseCosineAvRamp.Enabled = this.settings.EnableAvRampingExplained;
            // If both flags are true, Log wins. If both are false, Linear is selected, which is
            // the same rule the getter relies on.
            if (this.settings.UseLogAvRamp)
                this.radioButtonUseLogAvRamp.Checked = true;
            else if (this.settings.UseCosineAvRamp)
                this.radioButtonUseCosineAvRamp.Checked = true;
            else
                this.radioButtonUseLinearAvRamp.Checked = true;
            this.checkBoxShowWizard.Checked = this.settings.ShowWizard;
            this.checkBoxUseTwilightSensitivity.Checked = this.settings.UseTwilightSensitivity;
            this.numericUpDownMinimumTwilightInterval.Minimum = (Decimal)this.settings.MinimumTwilightIntervalSecondsFloor;
            // Any stored value below the Floor minimum is raised to it. Values above the designer
            // maximum of 600 are lowered to 600.
            this.numericUpDownMinimumTwilightInterval.Value = this.Fix(this.numericUpDownMinimumTwilightInterval, (Decimal)this.settings.MinimumTwilightIntervalSeconds);
            this.numericUpDownRamperMaxTwilightSunAngle.Maximum = (Decimal)AutoRampOptions.MaxTwilightSunAngle;
            // The allowed range for the upper twilight angle runs from the settings'
            // RamperMaxSunAngle up to the fixed MaxTwilightSunAngle. The lower angle's range, set
            // below, runs from the fixed MinTwilightSunAngle up to RamperMinSunAngle.
            this.numericUpDownRamperMaxTwilightSunAngle.Minimum = (Decimal)this.settings.RamperMaxSunAngle;
            this.numericUpDownRamperMaxTwilightSunAngle.Value = this.Fix(this.numericUpDownRamperMaxTwilightSunAngle, (Decimal)this.settings.RamperMaxTwilightSunAngle);
            this.numericUpDownRamperMinTwilightSunAngle.Maximum = (Decimal)this.settings.RamperMinSunAngle;
            this.numericUpDownRamperMinTwilightSunAngle.Minimum = (Decimal)AutoRampOptions.MinTwilightSunAngle;
            this.numericUpDownRamperMinTwilightSunAngle.Value = this.Fix(this.numericUpDownRamperMinTwilightSunAngle, (Decimal)this.settings.RamperMinTwilightSunAngle);
            this.checkBoxDiurnalMode.Checked = this.settings.DiurnalMode;
            // The diurnal interval is allowed 0 to 100 minutes.
            this.numericUpDownMinimumDiurnalChangeInterval.Maximum = new Decimal(100, 0, 0, false, (byte)0);
            this.numericUpDownMinimumDiurnalChangeInterval.Minimum = new Decimal(0, 0, 0, false, (byte)0);
            this.numericUpDownMinimumDiurnalChangeInterval.Value = this.Fix(this.numericUpDownMinimumDiurnalChangeInterval, (Decimal)this.settings.MinimumDiurnalChangeIntervalMinutes);
            this.numericUpDownNonDiurnalDeltaStops.Maximum = new Decimal(1, 0, 0, false, (byte)0);
            // With scale 2 this is 0.34, so delta stops range from 0.34 to 1. A stored 0.2 becomes
            // 0.34 and a stored 2.5 becomes 1.
            this.numericUpDownNonDiurnalDeltaStops.Minimum = new Decimal(34, 0, 0, false, (byte)2);
            this.numericUpDownNonDiurnalDeltaStops.Value = this.Fix(this.numericUpDownNonDiurnalDeltaStops, (Decimal)this.settings.NonDiurnalDeltaStops);
        }
    }

    /// <summary>
    /// Exposes the docked inner panel that holds every option control.
    /// </summary>
    public Panel Panel => this.panel;

    public AutoRampOptionsControl() => this.InitializeComponent();

    /// <summary>
    /// Clamps val into the control's range: first down to Maximum, then up to Minimum. With range
    /// 0.34 to 1, val 2.5 gives min(2.5, 1) = 1 and then max(1, 0.34) = 1. Val 0.1 gives 0.1 and
    /// then 0.34. Assigning an out-of-range Value to a NumericUpDown would throw, so every Value
    /// assignment in the setter goes through this.
    /// </summary>
    private Decimal Fix(NumericUpDown ctrl, Decimal val) => Math.Max(Math.Min(val, ctrl.Maximum), ctrl.Minimum);

    /// <summary>
    /// Only a Yes answer changes anything. It records the explanation on the shared object, so
    /// later Options assignments keep these controls enabled, and it unlocks the ramping check box
    /// and all three ramp shapes without checking the box.
    /// </summary>
    private void buttonExplainAvRamping_Click(object sender, EventArgs e)
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.AppendLine("Enable Aperture ramping");
        stringBuilder.AppendLine("");
        stringBuilder.AppendLine("Allows aperture ramping of a manual lens");
        stringBuilder.AppendLine("Requires you to use an external mechanical system");
        stringBuilder.AppendLine("to ramp the lens aperture during a time-lapse");
        stringBuilder.AppendLine("");
        stringBuilder.AppendLine("Are you using an aperture ramping system?");
        if (MessageBox.Show((IWin32Window)this, stringBuilder.ToString(), "GBT AutoRamp Options", MessageBoxButtons.YesNo) != DialogResult.Yes)
            return;
        this.settings.EnableAvRampingExplained = true;
        this.checkBoxEnableAvRamping.Enabled = true;
        this.radioButtonUseLinearAvRamp.Enabled = true;
        this.radioButtonUseLogAvRamp.Enabled = true;
        this.radioButtonUseCosineAvRamp.Enabled = true;
    }

    private void checkBoxEnableAvRamping_CheckedChanged(object sender, EventArgs e)
    {
    }

    private void checkBoxShowWizard_CheckedChanged(object sender, EventArgs e)
    {
    }

    private void checkBoxUseTwilightSensitivity_CheckedChanged(object sender, EventArgs e)
    {
    }

    private void numericUpDownMinimumTwilightInterval_ValueChanged(object sender, EventArgs e)
    {
    }

    private void checkBoxManuallySwitchAEMode_CheckedChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Both Yes and No mark the option as explained and enable the check box. Yes checks it and No
    /// clears it. Any other dialog result leaves everything unchanged.
    /// </summary>
    private void buttonExplainManuallySwitchAEMode_Click(object sender, EventArgs e)
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.AppendLine("Manually Switch AEMode");
        stringBuilder.AppendLine("");
        stringBuilder.AppendLine("The AEMode of Canon Group 3 cameras can't ");
        stringBuilder.AppendLine("be switched between Bulb and Manually by GBTimelapse.");
        stringBuilder.AppendLine("Check this box if you will manually switch when prompted.");
        stringBuilder.AppendLine("");
        stringBuilder.AppendLine("Will you manually switch the AEMode dial?");
        DialogResult dialogResult = MessageBox.Show((IWin32Window)this, stringBuilder.ToString(), "GBT AutoRamp Options", MessageBoxButtons.YesNo);
        if (dialogResult == DialogResult.Yes)
        {
            this.settings.ExplainManuallySwitchAEMode = true;
            this.checkBoxManuallySwitchAEMode.Enabled = true;
            this.checkBoxManuallySwitchAEMode.Checked = true;
        }
        else
        {
            if (dialogResult != DialogResult.No)
                return;
            this.settings.ExplainManuallySwitchAEMode = true;
            this.checkBoxManuallySwitchAEMode.Enabled = true;
            this.checkBoxManuallySwitchAEMode.Checked = false;
        }
    }

    /// <summary>
    /// Only shows text; it changes no setting or control.
    /// </summary>
    private void buttonExplaindDiurnalMode_Click(object sender, EventArgs e)
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.AppendLine("Dirunal Cycle");
        stringBuilder.AppendLine("");
        stringBuilder.AppendLine("If using AutoRamp with Sunset/Sunrise compensation ");
        stringBuilder.AppendLine("and using the camera in Manual Mode only,");
        stringBuilder.AppendLine("then limit the exposure to only decrease between midnight and noon");
        stringBuilder.AppendLine("and to only increase between noon and midnight.");
        stringBuilder.AppendLine("This prevents unneeded Tv steps but may over or under expose.");
        MessageBox.Show((IWin32Window)this, stringBuilder.ToString(), "GBT AutoRamp Options", MessageBoxButtons.OK);
    }

    private void groupBoxExternalSwitch_Enter(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Yes turns on external switching and manual switching together, matching the setter's rule
    /// that external needs manual. No marks the option explained but disables and clears the box. A
    /// later Options assignment re-enables the box, because the setter enables it whenever the flag
    /// is true.
    /// </summary>
    private void buttonExplainExternallySwitchAEMode_Click(object sender, EventArgs e)
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.AppendLine("Externally Switch AEMode");
        stringBuilder.AppendLine("");
        stringBuilder.AppendLine("The AEMode of Canon Group 3 cameras can't ");
        stringBuilder.AppendLine("be switched between Bulb and Manually by GBTimelapse.");
        stringBuilder.AppendLine("Check this box if you have an a method to externally");
        stringBuilder.AppendLine("switch the AEMode to Manual and to Bulb by running a program.");
        stringBuilder.AppendLine("Then specify the names of the two programs to perform the switch.");
        stringBuilder.AppendLine("");
        stringBuilder.AppendLine("Will you externally switch the AEMode dial?");
        DialogResult dialogResult = MessageBox.Show((IWin32Window)this, stringBuilder.ToString(), "GBT AutoRamp Options", MessageBoxButtons.YesNo);
        if (dialogResult == DialogResult.Yes)
        {
            this.settings.ExplainExternallySwitchAEMode = true;
            this.checkBoxExternallySwitchAEMode.Enabled = true;
            this.checkBoxExternallySwitchAEMode.Checked = true;
            this.checkBoxManuallySwitchAEMode.Checked = true;
        }
        else
        {
            if (dialogResult != DialogResult.No)
                return;
            this.settings.ExplainExternallySwitchAEMode = true;
            this.checkBoxExternallySwitchAEMode.Enabled = false;
            this.checkBoxExternallySwitchAEMode.Checked = false;
        }
    }

    /// <summary>
    /// The program group is usable only when external switching is on and "Run AEMode program" is
    /// selected. The method panel follows the check box alone.
    /// </summary>
    private void checkBoxExternallySwitchAEMode_CheckedChanged(object sender, EventArgs e)
    {
        this.groupBoxExternalSwitch.Enabled = this.checkBoxExternallySwitchAEMode.Checked && this.radioButtonRunProgram.Checked;
        this.panelAEModeMethod.Enabled = this.checkBoxExternallySwitchAEMode.Checked;
    }

    /// <summary>
    /// Seeds the shared file dialog with the current path. For an empty or malformed path, FileInfo
    /// throws and the catch ignores it, so the dialog keeps whatever FileName and directory it last
    /// had. The text box is read-only, so this dialog and the Options setter are the only ways to
    /// change the path.
    /// </summary>
    private void buttonSwitchToBulb_Click(object sender, EventArgs e)
    {
        OpenFileDialog openFileDialogForExec = this.openFileDialogForExec;
        string str = string.Copy(this.textBoxSwitchToBulb.Text);
        try
        {
            FileInfo fileInfo = new FileInfo(str);
            openFileDialogForExec.FileName = fileInfo.Name;
            openFileDialogForExec.InitialDirectory = fileInfo.DirectoryName;
        }
        catch
        {
        }
        if (openFileDialogForExec.ShowDialog() != DialogResult.OK)
            return;
        this.textBoxSwitchToBulb.Text = string.Copy(openFileDialogForExec.FileName);
    }

    /// <summary>
    /// Runs whatever path the bulb text box holds so the user can try the switch.
    /// </summary>
    private void buttonTestSwitchToBulb_Click(object sender, EventArgs e)
    {
        Process.Start(this.textBoxSwitchToBulb.Text);
    }

    /// <summary>
    /// Same flow as the bulb picker, on the same dialog instance, writing to the manual text box.
    /// </summary>
    private void buttonSwitchToManual_Click(object sender, EventArgs e)
    {
        OpenFileDialog openFileDialogForExec = this.openFileDialogForExec;
        string str = string.Copy(this.textBoxSwitchToManual.Text);
        try
        {
            FileInfo fileInfo = new FileInfo(str);
            openFileDialogForExec.FileName = fileInfo.Name;
            openFileDialogForExec.InitialDirectory = fileInfo.DirectoryName;
        }
        catch
        {
        }
        if (openFileDialogForExec.ShowDialog() != DialogResult.OK)
            return;
        this.textBoxSwitchToManual.Text = string.Copy(openFileDialogForExec.FileName);
    }

    /// <summary>
    /// Runs the manual-switch path as typed.
    /// </summary>
    private void buttonTestSwitchToManual_Click(object sender, EventArgs e)
    {
        Process.Start(this.textBoxSwitchToManual.Text);
    }

    private void AutorampOptionsControl_Paint(object sender, PaintEventArgs e)
    {
    }

    /// <summary>
    /// Switching between the two radio buttons raises both handlers, and each recomputes the same
    /// rule from the current control state, so the order they run in does not matter.
    /// </summary>
    private void radioButtonRunProgram_CheckedChanged(object sender, EventArgs e)
    {
        this.groupBoxExternalSwitch.Enabled = this.checkBoxExternallySwitchAEMode.Checked && this.radioButtonRunProgram.Checked;
    }

    private void radioButtonSetRegistry_CheckedChanged(object sender, EventArgs e)
    {
        this.groupBoxExternalSwitch.Enabled = this.checkBoxExternallySwitchAEMode.Checked && this.radioButtonRunProgram.Checked;
    }

    /// <summary>
    /// Disposes the designer component container when disposing is true. The child controls are
    /// disposed through the base class.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
            this.components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds and lays out every control and wires the event handlers. The designer's number ranges
    /// and values here are defaults that the Options setter replaces. For example, delta stops run
    /// from 0.33 to 1.0 with value 0.34 here, and the setter changes the minimum to 0.34. The
    /// diurnal interval, delta stops, and their two labels start hidden.
    /// </summary>
    private void InitializeComponent()
    {
        this.panel = new Panel();
        this.checkBoxRecalcProgramPlanOnBegin = new CheckBox();
        this.groupBoxExternalSwitch = new GroupBox();
        this.buttonTestSwitchToManual = new Button();
        this.buttonSwitchToManual = new Button();
        this.textBoxSwitchToManual = new TextBox();
        this.label5 = new Label();
        this.buttonTestSwitchToBulb = new Button();
        this.label7 = new Label();
        this.buttonSwitchToBulb = new Button();
        this.textBoxSwitchToBulb = new TextBox();
        this.buttonExplainExternallySwitchAEMode = new Button();
        this.checkBoxExternallySwitchAEMode = new CheckBox();
        this.label4 = new Label();
        this.label3 = new Label();
        this.numericUpDownNonDiurnalDeltaStops = new NumericUpDown();
        this.numericUpDownMinimumDiurnalChangeInterval = new NumericUpDown();
        this.buttonExplaindDiurnalMode = new Button();
        this.checkBoxDiurnalMode = new CheckBox();
        this.buttonExplainManuallySwitchAEMode = new Button();
        this.checkBoxManuallySwitchAEMode = new CheckBox();
        this.radioButtonUseCosineAvRamp = new RadioButton();
        this.radioButtonUseLogAvRamp = new RadioButton();
        this.radioButtonUseLinearAvRamp = new RadioButton();
        this.checkBoxUseAvSmallSteps = new CheckBox();
        this.label2 = new Label();
        this.numericUpDownRamperMaxTwilightSunAngle = new NumericUpDown();
        this.label6 = new Label();
        this.numericUpDownRamperMinTwilightSunAngle = new NumericUpDown();
        this.label11 = new Label();
        this.label22 = new Label();
        this.labelMinimumTwilightInterval = new Label();
        this.numericUpDownMinimumTwilightInterval = new NumericUpDown();
        this.checkBoxUseTwilightSensitivity = new CheckBox();
        this.checkBoxShowWizard = new CheckBox();
        this.buttonExplainAvRamping = new Button();
        this.checkBoxEnableAvRamping = new CheckBox();
        this.checkBoxSkipRawInCameraHDR = new CheckBox();
        this.checkBoxEnableAutoRampHDR = new CheckBox();
        this.checkBoxShowTEVScriptControls = new CheckBox();
        this.checkBoxUseISOCalibrationTable = new CheckBox();
        this.checkBoxUseISOSmallSteps = new CheckBox();
        this.checkBoxUseISOWithNDFilters = new CheckBox();
        this.openFileDialogForExec = new OpenFileDialog();
        this.panelAEModeMethod = new Panel();
        this.radioButtonRunProgram = new RadioButton();
        this.radioButtonSetRegistry = new RadioButton();
        this.panel.SuspendLayout();
        this.groupBoxExternalSwitch.SuspendLayout();
        ((ISupportInitialize)this.numericUpDownNonDiurnalDeltaStops).BeginInit();
        ((ISupportInitialize)this.numericUpDownMinimumDiurnalChangeInterval).BeginInit();
        ((ISupportInitialize)this.numericUpDownRamperMaxTwilightSunAngle).BeginInit();
        ((ISupportInitialize)this.numericUpDownRamperMinTwilightSunAngle).BeginInit();
        ((ISupportInitialize)this.numericUpDownMinimumTwilightInterval).BeginInit();
        this.panelAEModeMethod.SuspendLayout();
        this.SuspendLayout();
        this.panel.Controls.Add(this.panelAEModeMethod);
        this.panel.Controls.Add(this.checkBoxRecalcProgramPlanOnBegin);
        this.panel.Controls.Add(this.groupBoxExternalSwitch);
        this.panel.Controls.Add(this.buttonExplainExternallySwitchAEMode);
        this.panel.Controls.Add(this.checkBoxExternallySwitchAEMode);
        this.panel.Controls.Add(this.label4);
        this.panel.Controls.Add(this.label3);
        this.panel.Controls.Add(this.numericUpDownNonDiurnalDeltaStops);
        this.panel.Controls.Add(this.numericUpDownMinimumDiurnalChangeInterval);
        this.panel.Controls.Add(this.buttonExplaindDiurnalMode);
        this.panel.Controls.Add(this.checkBoxDiurnalMode);
        this.panel.Controls.Add(this.buttonExplainManuallySwitchAEMode);
        this.panel.Controls.Add(this.checkBoxManuallySwitchAEMode);
        this.panel.Controls.Add(this.radioButtonUseCosineAvRamp);
        this.panel.Controls.Add(this.radioButtonUseLogAvRamp);
        this.panel.Controls.Add(this.radioButtonUseLinearAvRamp);
        this.panel.Controls.Add(this.checkBoxUseAvSmallSteps);
        this.panel.Controls.Add(this.label2);
        this.panel.Controls.Add(this.numericUpDownRamperMaxTwilightSunAngle);
        this.panel.Controls.Add(this.label6);
        this.panel.Controls.Add(this.numericUpDownRamperMinTwilightSunAngle);
        this.panel.Controls.Add(this.label11);
        this.panel.Controls.Add(this.label22);
        this.panel.Controls.Add(this.labelMinimumTwilightInterval);
        this.panel.Controls.Add(this.numericUpDownMinimumTwilightInterval);
        this.panel.Controls.Add(this.checkBoxUseTwilightSensitivity);
        this.panel.Controls.Add(this.checkBoxShowWizard);
        this.panel.Controls.Add(this.buttonExplainAvRamping);
        this.panel.Controls.Add(this.checkBoxEnableAvRamping);
        this.panel.Controls.Add(this.checkBoxSkipRawInCameraHDR);
        this.panel.Controls.Add(this.checkBoxEnableAutoRampHDR);
        this.panel.Controls.Add(this.checkBoxShowTEVScriptControls);
        this.panel.Controls.Add(this.checkBoxUseISOCalibrationTable);
        this.panel.Controls.Add(this.checkBoxUseISOSmallSteps);
        this.panel.Controls.Add(this.checkBoxUseISOWithNDFilters);
        this.panel.Dock = DockStyle.Fill;
        this.panel.Location = new Point(0, 0);
        this.panel.Name = "panel1";
        this.panel.Size = new Size(663, 382);
        this.panel.TabIndex = 1;
        this.panel.Paint += new PaintEventHandler(this.AutorampOptionsControl_Paint);
        this.checkBoxRecalcProgramPlanOnBegin.AutoSize = true;
        this.checkBoxRecalcProgramPlanOnBegin.Location = new Point(308, 129);
        this.checkBoxRecalcProgramPlanOnBegin.Name = "checkBoxRecalcProgramPlanOnBegin";
        this.checkBoxRecalcProgramPlanOnBegin.Size = new Size(263, 17);
        this.checkBoxRecalcProgramPlanOnBegin.TabIndex = 146;
        this.checkBoxRecalcProgramPlanOnBegin.Text = "Recalc program plan when beginning new session";
        this.checkBoxRecalcProgramPlanOnBegin.UseVisualStyleBackColor = true;
        this.groupBoxExternalSwitch.Controls.Add(this.buttonTestSwitchToManual);
        this.groupBoxExternalSwitch.Controls.Add(this.buttonSwitchToManual);
        this.groupBoxExternalSwitch.Controls.Add(this.textBoxSwitchToManual);
        this.groupBoxExternalSwitch.Controls.Add(this.label5);
        this.groupBoxExternalSwitch.Controls.Add(this.buttonTestSwitchToBulb);
        this.groupBoxExternalSwitch.Controls.Add(this.label7);
        this.groupBoxExternalSwitch.Controls.Add(this.buttonSwitchToBulb);
        this.groupBoxExternalSwitch.Controls.Add(this.textBoxSwitchToBulb);
        this.groupBoxExternalSwitch.Location = new Point(2, 281);
        this.groupBoxExternalSwitch.Name = "groupBoxExternalSwitch";
        this.groupBoxExternalSwitch.Size = new Size(638, 83);
        this.groupBoxExternalSwitch.TabIndex = 145;
        this.groupBoxExternalSwitch.TabStop = false;
        this.groupBoxExternalSwitch.Text = "Externally switch AEMode programs";
        this.groupBoxExternalSwitch.Enter += new EventHandler(this.groupBoxExternalSwitch_Enter);
        this.buttonTestSwitchToManual.Location = new Point(560, 50);
        this.buttonTestSwitchToManual.Name = "buttonTestSwitchToManual";
        this.buttonTestSwitchToManual.Size = new Size(62, 23);
        this.buttonTestSwitchToManual.TabIndex = 5;
        this.buttonTestSwitchToManual.Text = "Test";
        this.buttonTestSwitchToManual.UseVisualStyleBackColor = true;
        this.buttonTestSwitchToManual.Click += new EventHandler(this.buttonTestSwitchToManual_Click);
        this.buttonSwitchToManual.Location = new Point(491, 50);
        this.buttonSwitchToManual.Name = "buttonSwitchToManual";
        this.buttonSwitchToManual.Size = new Size(63, 23);
        this.buttonSwitchToManual.TabIndex = 4;
        this.buttonSwitchToManual.Text = "Browse";
        this.buttonSwitchToManual.UseVisualStyleBackColor = true;
        this.buttonSwitchToManual.Click += new EventHandler(this.buttonSwitchToManual_Click);
        this.textBoxSwitchToManual.Location = new Point(67, 52);
        this.textBoxSwitchToManual.Name = "textBoxSwitchToManual";
        this.textBoxSwitchToManual.ReadOnly = true;
        this.textBoxSwitchToManual.Size = new Size(418, 20);
        this.textBoxSwitchToManual.TabIndex = 3;
        this.textBoxSwitchToManual.WordWrap = false;
        this.label5.AutoSize = true;
        this.label5.Location = new Point(18, 25);
        this.label5.Name = "label5";
        this.label5.Size = new Size(43, 13);
        this.label5.TabIndex = 139;
        this.label5.Text = "To bulb";
        this.buttonTestSwitchToBulb.Location = new Point(560, 20);
        this.buttonTestSwitchToBulb.Name = "buttonTestSwitchToBulb";
        this.buttonTestSwitchToBulb.Size = new Size(62, 23);
        this.buttonTestSwitchToBulb.TabIndex = 2;
        this.buttonTestSwitchToBulb.Text = "Test";
        this.buttonTestSwitchToBulb.UseVisualStyleBackColor = true;
        this.buttonTestSwitchToBulb.Click += new EventHandler(this.buttonTestSwitchToBulb_Click);
        this.label7.AutoSize = true;
        this.label7.Location = new Point(4, 52);
        this.label7.Name = "label7";
        this.label7.Size = new Size(57, 13);
        this.label7.TabIndex = 140;
        this.label7.Text = "To manual";
        this.buttonSwitchToBulb.Location = new Point(491, 20);
        this.buttonSwitchToBulb.Name = "buttonSwitchToBulb";
        this.buttonSwitchToBulb.Size = new Size(63, 23);
        this.buttonSwitchToBulb.TabIndex = 1;
        this.buttonSwitchToBulb.Text = "Browse";
        this.buttonSwitchToBulb.UseVisualStyleBackColor = true;
        this.buttonSwitchToBulb.Click += new EventHandler(this.buttonSwitchToBulb_Click);
        this.textBoxSwitchToBulb.Location = new Point(67, 22);
        this.textBoxSwitchToBulb.Name = "textBoxSwitchToBulb";
        this.textBoxSwitchToBulb.ReadOnly = true;
        this.textBoxSwitchToBulb.Size = new Size(418, 20);
        this.textBoxSwitchToBulb.TabIndex = 0;
        this.textBoxSwitchToBulb.WordWrap = false;
        this.buttonExplainExternallySwitchAEMode.Location = new Point(167, 252);
        this.buttonExplainExternallySwitchAEMode.Name = "buttonExplainExternallySwitchAEMode";
        this.buttonExplainExternallySwitchAEMode.Size = new Size(50, 23);
        this.buttonExplainExternallySwitchAEMode.TabIndex = 141;
        this.buttonExplainExternallySwitchAEMode.TabStop = false;
        this.buttonExplainExternallySwitchAEMode.Text = "?";
        this.buttonExplainExternallySwitchAEMode.UseVisualStyleBackColor = true;
        this.buttonExplainExternallySwitchAEMode.Click += new EventHandler(this.buttonExplainExternallySwitchAEMode_Click);
        this.checkBoxExternallySwitchAEMode.AutoSize = true;
        this.checkBoxExternallySwitchAEMode.Location = new Point(13, 256);
        this.checkBoxExternallySwitchAEMode.Name = "checkBoxExternallySwitchAEMode";
        this.checkBoxExternallySwitchAEMode.Size = new Size(148, 17);
        this.checkBoxExternallySwitchAEMode.TabIndex = 22;
        this.checkBoxExternallySwitchAEMode.Text = "Externally switch AEMode";
        this.checkBoxExternallySwitchAEMode.UseVisualStyleBackColor = true;
        this.checkBoxExternallySwitchAEMode.CheckedChanged += new EventHandler(this.checkBoxExternallySwitchAEMode_CheckedChanged);
        this.label4.AutoSize = true;
        this.label4.Location = new Point(470, 207);
        this.label4.Name = "label4";
        this.label4.Size = new Size(43, 13);
        this.label4.TabIndex = 137;
        this.label4.Text = "minutes";
        this.label4.Visible = false;
        this.label3.AutoSize = true;
        this.label3.Location = new Point(353, 207);
        this.label3.Name = "label3";
        this.label3.Size = new Size(61, 13);
        this.label3.TabIndex = 136;
        this.label3.Text = "stops every";
        this.label3.Visible = false;
        this.numericUpDownNonDiurnalDeltaStops.DecimalPlaces = 2;
        this.numericUpDownNonDiurnalDeltaStops.Increment = new Decimal(new int[4] { 1, 0, 0, 65536 });
        this.numericUpDownNonDiurnalDeltaStops.Location = new Point(291, 205);
        this.numericUpDownNonDiurnalDeltaStops.Maximum = new Decimal(new int[4] { 10, 0, 0, 65536 });
        this.numericUpDownNonDiurnalDeltaStops.Minimum = new Decimal(new int[4] { 33, 0, 0, 131072 });
        this.numericUpDownNonDiurnalDeltaStops.Name = "numericUpDownNonDiurnalDeltaStops";
        this.numericUpDownNonDiurnalDeltaStops.Size = new Size(56, 20);
        this.numericUpDownNonDiurnalDeltaStops.TabIndex = 19;
        this.numericUpDownNonDiurnalDeltaStops.TextAlign = HorizontalAlignment.Right;
        this.numericUpDownNonDiurnalDeltaStops.Value = new Decimal(new int[4] { 34, 0, 0, 131072 });
        this.numericUpDownNonDiurnalDeltaStops.Visible = false;
        this.numericUpDownMinimumDiurnalChangeInterval.Location = new Point(419, 205);
        this.numericUpDownMinimumDiurnalChangeInterval.Name = "numericUpDownMinimumDiurnalChangeInterval";
        this.numericUpDownMinimumDiurnalChangeInterval.Size = new Size(45, 20);
        this.numericUpDownMinimumDiurnalChangeInterval.TabIndex = 20;
        this.numericUpDownMinimumDiurnalChangeInterval.TextAlign = HorizontalAlignment.Right;
        this.numericUpDownMinimumDiurnalChangeInterval.Value = new Decimal(new int[4] { 30, 0, 0, 0 });
        this.numericUpDownMinimumDiurnalChangeInterval.Visible = false;
        this.buttonExplaindDiurnalMode.Location = new Point(228, 202);
        this.buttonExplaindDiurnalMode.Name = "buttonExplaindDiurnalMode";
        this.buttonExplaindDiurnalMode.Size = new Size(48, 23);
        this.buttonExplaindDiurnalMode.TabIndex = 133;
        this.buttonExplaindDiurnalMode.TabStop = false;
        this.buttonExplaindDiurnalMode.Text = "?";
        this.buttonExplaindDiurnalMode.UseVisualStyleBackColor = true;
        this.buttonExplaindDiurnalMode.Click += new EventHandler(this.buttonExplaindDiurnalMode_Click);
        this.checkBoxDiurnalMode.AutoSize = true;
        this.checkBoxDiurnalMode.Location = new Point(12, 206);
        this.checkBoxDiurnalMode.Name = "checkBoxDiurnalMode";
        this.checkBoxDiurnalMode.Size = new Size(210, 17);
        this.checkBoxDiurnalMode.TabIndex = 18;
        this.checkBoxDiurnalMode.Text = "Limit counter-diurnal exposure changes";
        this.checkBoxDiurnalMode.UseVisualStyleBackColor = true;
        this.buttonExplainManuallySwitchAEMode.Location = new Point(169, 226);
        this.buttonExplainManuallySwitchAEMode.Name = "buttonExplainManuallySwitchAEMode";
        this.buttonExplainManuallySwitchAEMode.Size = new Size(48, 23);
        this.buttonExplainManuallySwitchAEMode.TabIndex = 131;
        this.buttonExplainManuallySwitchAEMode.TabStop = false;
        this.buttonExplainManuallySwitchAEMode.Text = "?";
        this.buttonExplainManuallySwitchAEMode.UseVisualStyleBackColor = true;
        this.buttonExplainManuallySwitchAEMode.Click += new EventHandler(this.buttonExplainManuallySwitchAEMode_Click);
        this.checkBoxManuallySwitchAEMode.AutoSize = true;
        this.checkBoxManuallySwitchAEMode.Enabled = false;
        this.checkBoxManuallySwitchAEMode.Location = new Point(13, 230);
        this.checkBoxManuallySwitchAEMode.Name = "checkBoxManuallySwitchAEMode";
        this.checkBoxManuallySwitchAEMode.Size = new Size(145, 17);
        this.checkBoxManuallySwitchAEMode.TabIndex = 21;
        this.checkBoxManuallySwitchAEMode.Text = "Manually switch AEMode";
        this.checkBoxManuallySwitchAEMode.UseVisualStyleBackColor = true;
        this.checkBoxManuallySwitchAEMode.CheckedChanged += new EventHandler(this.checkBoxManuallySwitchAEMode_CheckedChanged);
        this.radioButtonUseCosineAvRamp.AutoSize = true;
        this.radioButtonUseCosineAvRamp.Location = new Point(419, 105);
        this.radioButtonUseCosineAvRamp.Name = "radioButtonUseCosineAvRamp";
        this.radioButtonUseCosineAvRamp.Size = new Size(83, 17);
        this.radioButtonUseCosineAvRamp.TabIndex = 10;
        this.radioButtonUseCosineAvRamp.TabStop = true;
        this.radioButtonUseCosineAvRamp.Text = "Cosine ramp";
        this.radioButtonUseCosineAvRamp.UseVisualStyleBackColor = true;
        this.radioButtonUseLogAvRamp.AutoSize = true;
        this.radioButtonUseLogAvRamp.Location = new Point(308, 105);
        this.radioButtonUseLogAvRamp.Name = "radioButtonUseLogAvRamp";
        this.radioButtonUseLogAvRamp.Size = new Size(105, 17);
        this.radioButtonUseLogAvRamp.TabIndex = 9;
        this.radioButtonUseLogAvRamp.TabStop = true;
        this.radioButtonUseLogAvRamp.Text = "Logarithmic ramp";
        this.radioButtonUseLogAvRamp.UseVisualStyleBackColor = true;
        this.radioButtonUseLinearAvRamp.AutoSize = true;
        this.radioButtonUseLinearAvRamp.Location = new Point(222, 105);
        this.radioButtonUseLinearAvRamp.Name = "radioButtonUseLinearAvRamp";
        this.radioButtonUseLinearAvRamp.Size = new Size(80, 17);
        this.radioButtonUseLinearAvRamp.TabIndex = 8;
        this.radioButtonUseLinearAvRamp.TabStop = true;
        this.radioButtonUseLinearAvRamp.Text = "Linear ramp";
        this.radioButtonUseLinearAvRamp.UseVisualStyleBackColor = true;
        this.checkBoxUseAvSmallSteps.AutoSize = true;
        this.checkBoxUseAvSmallSteps.Location = new Point(309, 35);
        this.checkBoxUseAvSmallSteps.Name = "checkBoxUseAvSmallSteps";
        this.checkBoxUseAvSmallSteps.Size = new Size(194, 17);
        this.checkBoxUseAvSmallSteps.TabIndex = 2;
        this.checkBoxUseAvSmallSteps.Text = "AutoRamp use 1/3 stop Av settings";
        this.checkBoxUseAvSmallSteps.UseVisualStyleBackColor = true;
        this.label2.AutoSize = true;
        this.label2.Location = new Point(334, 179);
        this.label2.Name = "label2";
        this.label2.Size = new Size(47, 13);
        this.label2.TabIndex = 125;
        this.label2.Text = "seconds";
        this.numericUpDownRamperMaxTwilightSunAngle.DecimalPlaces = 1;
        this.numericUpDownRamperMaxTwilightSunAngle.Location = new Point(275, 152);
        this.numericUpDownRamperMaxTwilightSunAngle.Maximum = new Decimal(new int[4] { 15, 0, 0, 0 });
        this.numericUpDownRamperMaxTwilightSunAngle.Name = "numericUpDownRamperMaxTwilightSunAngle";
        this.numericUpDownRamperMaxTwilightSunAngle.Size = new Size(49, 20);
        this.numericUpDownRamperMaxTwilightSunAngle.TabIndex = 14;
        this.numericUpDownRamperMaxTwilightSunAngle.TextAlign = HorizontalAlignment.Right;
        this.numericUpDownRamperMaxTwilightSunAngle.Value = new Decimal(new int[4] { 10, 0, 0, 65536 });
        this.label6.AutoSize = true;
        this.label6.Location = new Point(328, 155);
        this.label6.Name = "label6";
        this.label6.Size = new Size(29, 13);
        this.label6.TabIndex = 123;
        this.label6.Text = "°   to";
        this.numericUpDownRamperMinTwilightSunAngle.DecimalPlaces = 1;
        this.numericUpDownRamperMinTwilightSunAngle.Location = new Point(359, 153);
        this.numericUpDownRamperMinTwilightSunAngle.Maximum = new Decimal(new int[4] { 10, 0, 0, int.MinValue });
        this.numericUpDownRamperMinTwilightSunAngle.Minimum = new Decimal(new int[4] { 35, 0, 0, int.MinValue });
        this.numericUpDownRamperMinTwilightSunAngle.Name = "numericUpDownRamperMinTwilightSunAngle";
        this.numericUpDownRamperMinTwilightSunAngle.Size = new Size(49, 20);
        this.numericUpDownRamperMinTwilightSunAngle.TabIndex = 15;
        this.numericUpDownRamperMinTwilightSunAngle.TextAlign = HorizontalAlignment.Right;
        this.numericUpDownRamperMinTwilightSunAngle.Value = new Decimal(new int[4] { 11, 0, 0, int.MinValue });
        this.label11.AutoSize = true;
        this.label11.Location = new Point(409, 155);
        this.label11.Name = "label11";
        this.label11.Size = new Size(11, 13);
        this.label11.TabIndex = 124;
        this.label11.Text = "°";
        this.label22.AutoSize = true;
        this.label22.Location = new Point(147, 154);
        this.label22.Name = "label22";
        this.label22.Size = new Size(122, 13);
        this.label22.TabIndex = 13;
        this.label22.Text = "Twilight sun angle range";
        this.labelMinimumTwilightInterval.AutoSize = true;
        this.labelMinimumTwilightInterval.Location = new Point(149, 179);
        this.labelMinimumTwilightInterval.Name = "label1";
        this.labelMinimumTwilightInterval.Size = new Size(120, 13);
        this.labelMinimumTwilightInterval.TabIndex = 16;
        this.labelMinimumTwilightInterval.Text = "Minimum twilight interval";
        this.numericUpDownMinimumTwilightInterval.Increment = new Decimal(new int[4] { 60, 0, 0, 0 });
        this.numericUpDownMinimumTwilightInterval.Location = new Point(275, 177);
        this.numericUpDownMinimumTwilightInterval.Maximum = new Decimal(new int[4] { 600, 0, 0, 0 });
        this.numericUpDownMinimumTwilightInterval.Name = "numericUpDownMinimumTwilightInterval";
        this.numericUpDownMinimumTwilightInterval.Size = new Size(53, 20);
        this.numericUpDownMinimumTwilightInterval.TabIndex = 17;
        this.numericUpDownMinimumTwilightInterval.TextAlign = HorizontalAlignment.Right;
        this.numericUpDownMinimumTwilightInterval.Value = new Decimal(new int[4] { 300, 0, 0, 0 });
        this.numericUpDownMinimumTwilightInterval.ValueChanged += new EventHandler(this.numericUpDownMinimumTwilightInterval_ValueChanged);
        this.checkBoxUseTwilightSensitivity.AutoSize = true;
        this.checkBoxUseTwilightSensitivity.Location = new Point(13, 153);
        this.checkBoxUseTwilightSensitivity.Name = "checkBoxUseTwilightSensitivity";
        this.checkBoxUseTwilightSensitivity.Size = new Size(128, 17);
        this.checkBoxUseTwilightSensitivity.TabIndex = 12;
        this.checkBoxUseTwilightSensitivity.Text = "Use twilight sensitivity";
        this.checkBoxUseTwilightSensitivity.UseVisualStyleBackColor = true;
        this.checkBoxUseTwilightSensitivity.CheckedChanged += new EventHandler(this.checkBoxUseTwilightSensitivity_CheckedChanged);
        this.checkBoxShowWizard.AutoSize = true;
        this.checkBoxShowWizard.Location = new Point(13, 129);
        this.checkBoxShowWizard.Name = "checkBoxShowWizard";
        this.checkBoxShowWizard.Size = new Size(276, 17);
        this.checkBoxShowWizard.TabIndex = 11;
        this.checkBoxShowWizard.Text = "Show AutoRamp wizard when AutoRamp is checked";
        this.checkBoxShowWizard.UseVisualStyleBackColor = true;
        this.checkBoxShowWizard.CheckedChanged += new EventHandler(this.checkBoxShowWizard_CheckedChanged);
        this.buttonExplainAvRamping.Location = new Point(160, 101);
        this.buttonExplainAvRamping.Name = "buttonExplainAvRamping";
        this.buttonExplainAvRamping.Size = new Size(48, 23);
        this.buttonExplainAvRamping.TabIndex = 34;
        this.buttonExplainAvRamping.TabStop = false;
        this.buttonExplainAvRamping.Text = "?";
        this.buttonExplainAvRamping.UseVisualStyleBackColor = true;
        this.buttonExplainAvRamping.Click += new EventHandler(this.buttonExplainAvRamping_Click);
        this.checkBoxEnableAvRamping.AutoSize = true;
        this.checkBoxEnableAvRamping.Enabled = false;
        this.checkBoxEnableAvRamping.Location = new Point(13, 105);
        this.checkBoxEnableAvRamping.Name = "checkBoxEnableAvRamping";
        this.checkBoxEnableAvRamping.Size = new Size(141, 17);
        this.checkBoxEnableAvRamping.TabIndex = 7;
        this.checkBoxEnableAvRamping.Text = "Enable aperture ramping";
        this.checkBoxEnableAvRamping.UseVisualStyleBackColor = true;
        this.checkBoxEnableAvRamping.CheckedChanged += new EventHandler(this.checkBoxEnableAvRamping_CheckedChanged);
        this.checkBoxSkipRawInCameraHDR.AutoSize = true;
        this.checkBoxSkipRawInCameraHDR.Location = new Point(160, 81);
        this.checkBoxSkipRawInCameraHDR.Name = "checkBoxSkipRawInCameraHDR";
        this.checkBoxSkipRawInCameraHDR.Size = new Size(228, 17);
        this.checkBoxSkipRawInCameraHDR.TabIndex = 6;
        this.checkBoxSkipRawInCameraHDR.Text = "Don't download extra HDR images (debug)";
        this.checkBoxSkipRawInCameraHDR.UseVisualStyleBackColor = true;
        this.checkBoxSkipRawInCameraHDR.Visible = false;
        this.checkBoxEnableAutoRampHDR.AutoSize = true;
        this.checkBoxEnableAutoRampHDR.Location = new Point(13, 81);
        this.checkBoxEnableAutoRampHDR.Name = "checkBoxEnableAutoRampHDR";
        this.checkBoxEnableAutoRampHDR.Size = new Size(139, 17);
        this.checkBoxEnableAutoRampHDR.TabIndex = 5;
        this.checkBoxEnableAutoRampHDR.Text = "Enable AutoRamp HDR";
        this.checkBoxEnableAutoRampHDR.UseVisualStyleBackColor = true;
        this.checkBoxShowTEVScriptControls.AutoSize = true;
        this.checkBoxShowTEVScriptControls.Location = new Point(309, 58);
        this.checkBoxShowTEVScriptControls.Name = "checkBoxShowTEVScriptControls";
        this.checkBoxShowTEVScriptControls.Size = new Size(145, 17);
        this.checkBoxShowTEVScriptControls.TabIndex = 4;
        this.checkBoxShowTEVScriptControls.Text = "Enable AutoRamp scripts";
        this.checkBoxShowTEVScriptControls.UseVisualStyleBackColor = true;
        this.checkBoxUseISOCalibrationTable.AutoSize = true;
        this.checkBoxUseISOCalibrationTable.Location = new Point(14, 58);
        this.checkBoxUseISOCalibrationTable.Name = "checkBoxUseISOCalibrationTable";
        this.checkBoxUseISOCalibrationTable.Size = new Size(162, 17);
        this.checkBoxUseISOCalibrationTable.TabIndex = 3;
        this.checkBoxUseISOCalibrationTable.Text = "Use camera's ISO calibration";
        this.checkBoxUseISOCalibrationTable.UseVisualStyleBackColor = true;
        this.checkBoxUseISOSmallSteps.AutoSize = true;
        this.checkBoxUseISOSmallSteps.Location = new Point(14, 35);
        this.checkBoxUseISOSmallSteps.Name = "checkBoxUseISOSmallSteps";
        this.checkBoxUseISOSmallSteps.Size = new Size(199, 17);
        this.checkBoxUseISOSmallSteps.TabIndex = 1;
        this.checkBoxUseISOSmallSteps.Text = "AutoRamp use 1/3 stop ISO settings";
        this.checkBoxUseISOSmallSteps.UseVisualStyleBackColor = true;
        this.checkBoxUseISOWithNDFilters.AutoSize = true;
        this.checkBoxUseISOWithNDFilters.Location = new Point(14, 12);
        this.checkBoxUseISOWithNDFilters.Name = "checkBoxUseISOWithNDFilters";
        this.checkBoxUseISOWithNDFilters.Size = new Size(287, 17);
        this.checkBoxUseISOWithNDFilters.TabIndex = 0;
        this.checkBoxUseISOWithNDFilters.Text = "AutoRamp adjust ISO when Adding/Removing ND filter";
        this.checkBoxUseISOWithNDFilters.UseVisualStyleBackColor = true;
        this.openFileDialogForExec.RestoreDirectory = true;
        this.openFileDialogForExec.Title = "Set AEMode to Bulb";
        this.panelAEModeMethod.Controls.Add(this.radioButtonSetRegistry);
        this.panelAEModeMethod.Controls.Add(this.radioButtonRunProgram);
        this.panelAEModeMethod.Location = new Point(237, 252);
        this.panelAEModeMethod.Name = "panelAEModeMethod";
        this.panelAEModeMethod.Size = new Size(403, 23);
        this.panelAEModeMethod.TabIndex = 147;
        this.radioButtonRunProgram.AutoSize = true;
        this.radioButtonRunProgram.Location = new Point(6, 3);
        this.radioButtonRunProgram.Name = "radioButtonRunProgram";
        this.radioButtonRunProgram.Size = new Size(130, 17);
        this.radioButtonRunProgram.TabIndex = 0;
        this.radioButtonRunProgram.TabStop = true;
        this.radioButtonRunProgram.Text = "Run AEMode program";
        this.radioButtonRunProgram.UseVisualStyleBackColor = true;
        this.radioButtonRunProgram.CheckedChanged += new EventHandler(this.radioButtonRunProgram_CheckedChanged);
        this.radioButtonSetRegistry.AutoSize = true;
        this.radioButtonSetRegistry.Location = new Point(154, 3);
        this.radioButtonSetRegistry.Name = "radioButtonSetRegistry";
        this.radioButtonSetRegistry.Size = new Size(150, 17);
        this.radioButtonSetRegistry.TabIndex = 1;
        this.radioButtonSetRegistry.TabStop = true;
        this.radioButtonSetRegistry.Text = "Set AEMode registry value";
        this.radioButtonSetRegistry.UseVisualStyleBackColor = true;
        this.radioButtonSetRegistry.CheckedChanged += new EventHandler(this.radioButtonSetRegistry_CheckedChanged);
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.panel);
        this.Name = "AutorampOptionsControl";
        this.Size = new Size(663, 382);
        this.panel.ResumeLayout(false);
        this.panel.PerformLayout();
        this.groupBoxExternalSwitch.ResumeLayout(false);
        this.groupBoxExternalSwitch.PerformLayout();
        ((ISupportInitialize)this.numericUpDownNonDiurnalDeltaStops).EndInit();
        ((ISupportInitialize)this.numericUpDownMinimumDiurnalChangeInterval).EndInit();
        ((ISupportInitialize)this.numericUpDownRamperMaxTwilightSunAngle).EndInit();
        ((ISupportInitialize)this.numericUpDownRamperMinTwilightSunAngle).EndInit();
        ((ISupportInitialize)this.numericUpDownMinimumTwilightInterval).EndInit();
        this.panelAEModeMethod.ResumeLayout(false);
        this.panelAEModeMethod.PerformLayout();
        this.ResumeLayout(false);
    }
}
