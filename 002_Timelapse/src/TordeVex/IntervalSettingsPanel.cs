/*
 * A WinForms control for editing a time-of-day interval schedule held in an IntervalSettings
 * object. Each user action writes into either the selected schedule item (mruIntervalSelected) or
 * the item list, then calls UpdateSettingsView. That method rebinds the list and pushes every
 * value back into the controls while the shared arrangingIntervalControls flag is set, so the
 * change events this raises are ignored by the handlers. The Settings setter must run before any
 * handler, because intervalSettings starts out null and every handler reads it.
 */
using System;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Media;

namespace TordeVex
{
 public partial class IntervalSettingsPanel : UserControl
 {
  #region Properties
  /// <summary>
  /// Schedule item that the edit controls show and write to; when null, UpdateSettingsView selects
  /// the first list item.
  /// </summary>
  private IntervalSettings.Interval mruIntervalSelected = null;
  /// <summary>
  /// A value of 3, the default, makes UpdateSettingsView disable the AEMode group box; any other
  /// value enables it.
  /// </summary>
  int selectionGroupNumber = 3;
  public int GroupNumber
  {
   set
   {
    selectionGroupNumber = value;
   }
   get
   {
    return selectionGroupNumber;
   }
  }
  #endregion

  #region Spectacle code

  /// <summary>
  /// Owns the ToolTip built in InitializeComponent and is disposed in Dispose.
  /// </summary>
  private System.ComponentModel.IContainer components = null;
  private IntervalSettings intervalSettings = null;

  public IntervalSettingsPanel( )
  {
   InitializeComponent();
  }//IntervalSettingsPanel

  //
  // Add item to the end of the interval list
  //
  private void OnAddIntervalClicked( object sender, EventArgs e )
  {
   IntervalSettings.Interval newInterval;

   if( listBoxKnownIntervals.Items.Count > 0 )
   {
    // The copy starts one hour after the last item shown in the list. Past 23:59:59 it steps back
    // a minute at a time: a last item at 23:30:00 gives 24:30:00, which lands on 23:59:00 after 31
    // steps.
    IntervalSettings.Interval lastItem = (IntervalSettings.Interval)listBoxKnownIntervals.Items[ listBoxKnownIntervals.Items.Count - 1 ];
    newInterval = (IntervalSettings.Interval)lastItem.Clone();
    TimeSpan oneHourDuration = new TimeSpan( 1, 0, 0 );
    TimeSpan result = newInterval.TimeStart.Add( oneHourDuration );
    TimeSpan lastSecondOfDay = new TimeSpan( 23, 59, 59 );
    TimeSpan oneMinute = new TimeSpan( 0, 1, 0 );
    while( result.CompareTo( lastSecondOfDay ) > 0 ) 
    {
     result = result.Subtract( oneMinute );
    }
    newInterval.TimeStart = result;
    // A last item at 23:59:30 gives 24:59:30, which steps back to exactly 23:59:30. That is not
    // later than the last item, so nothing is added and a beep plays.
    if( result.CompareTo( lastItem.TimeStart ) > 0 )
    {
     intervalSettings.knownIntervals.Add( newInterval );
     mruIntervalSelected = newInterval;
    }
    else
    {
     SystemSounds.Beep.Play();
    }
   }
   else
   {
    // An empty list gets a default-constructed item, which also becomes the selection.
    newInterval = new IntervalSettings.Interval();
    intervalSettings.knownIntervals.Add( newInterval );
    mruIntervalSelected = newInterval;
   }
   UpdateSettingsView();
  }//OnAddIntervalClicked

  //
  // Remove selected item from the list
  //
  private void OnDeleteIntervalClicked( object sender, EventArgs e )
  {
   try
   {
    IntervalSettings.Interval selectedInterval = (IntervalSettings.Interval)listBoxKnownIntervals.SelectedItem;
    // Index 0 is never removed, so the list keeps its first item. After a removal the selection
    // moves to the first item.
    if( listBoxKnownIntervals.SelectedIndex > 0 )
    {
     intervalSettings.knownIntervals.Remove( selectedInterval );
     mruIntervalSelected = (IntervalSettings.Interval)intervalSettings.knownIntervals[ 0 ];
    }
    else
    {
     SystemSounds.Beep.Play();
    }
   }
   catch( Exception )
   {
    // do nothing
   }
   // Runs even when an exception was swallowed, so the display is redrawn either way.
   UpdateSettingsView();
  }//OnDeleteIntervalClicked

  //
  // New item has been selected in the list
  //
  private void OnKnownIntervalListClicked( object sender, EventArgs e )
  {
   // UpdateSettingsView sets SelectedItem and SelectedIndex, which raise this event; the flag
   // stops that from re-entering.
   if( arrangingIntervalControls == false )
   {
    mruIntervalSelected = (IntervalSettings.Interval)listBoxKnownIntervals.SelectedItem;
    UpdateSettingsView();
   }
  }//OnKnownIntervalListClicked

  //
  // Start time of day or interval value changed
  //
  private void OnIntervalTimeChanged( object sender, EventArgs e )
  {
   if( arrangingIntervalControls == false )
   {
    if( mruIntervalSelected != null )
    {
     // Update interval settings with new value
     mruIntervalSelected.TimeStart = new TimeSpan( dateTimePickerTimeStart.Value.Hour, dateTimePickerTimeStart.Value.Minute, dateTimePickerTimeStart.Value.Second );
     // Each of the four controls rewrites both fields. Only the time of day is taken from the
     // picker, so its date part is dropped.
     mruIntervalSelected.IntervalValue = new System.TimeSpan( (int) numericUpDownHours.Value, (int) numericUpDownMinutes.Value, (int) numericUpDownSeconds.Value );
    }
    UpdateSettingsView();
   }
  }//OnIntervalTimeChanged

  //
  // Select use/do not use  variable time lapse interval
  //
  private void OnCheckUseVariableInterval( object sender, EventArgs e )
  {
   if( arrangingIntervalControls == false )
   {
    intervalSettings.UseIntervalSchedule = checkBoxUseVariableInterval.Checked;
    UpdateSettingsView();
   }
  }//OnCheckUseVariableInterval

  //
  // Clear all known intervals from the list, then
  // add a single standard entry at 12:00

  private void OnClearClick( object sender, EventArgs e )
  {
   // Replaces the list object outright. A null selection makes UpdateSettingsView pick the new
   // single item.
   intervalSettings.knownIntervals = new ArrayList();
   intervalSettings.knownIntervals.Add( new IntervalSettings.Interval( 0, 0, 0 ) );
   mruIntervalSelected = null; 
   UpdateSettingsView();
  }//OnClearClick

  //
  // AEMode changed
  //
  private void OnAEModeChanged( object sender, EventArgs e )
  {
   if( arrangingIntervalControls == false )
   {
    // Unchecking a radio button also raises CheckedChanged, so only the newly checked button
    // updates the item.
    RadioButton rb = (RadioButton)sender;
    if( rb.Checked && ( mruIntervalSelected != null ) )
    {
     // Update interval settings with new value
     mruIntervalSelected.AEMode = IntervalSettings.Interval.Parse( rb.Text );

     // If changing to a mode other than Manual or Bulb, turn off any auto ramping
     if( ( rb == radioButtonAv )
      || ( rb == radioButtonTv )
      || ( rb == radioButtonP )
      || ( rb == radioButtonNoChange )
      )
     {
      // The mode is parsed back from the button text set by AEModeName in UpdateSettingsView, so
      // those names must parse to the matching kind.
      mruIntervalSelected.AutoRamp = false;
     }

     UpdateSettingsView();
    }
   }
  }//OnAEModeChanged

  //
  // AutoRamp changed
  //
  private void OnAutoRampChanged( object sender, EventArgs e )
  {
   if( arrangingIntervalControls == false )
   {
    CheckBox rb = (CheckBox)sender;
    // Turning AutoRamp on is refused unless Manual or Bulb is checked; turning it off is always
    // accepted. UpdateSettingsView then resets the box to the item's stored value, so a refused
    // check is undone on screen.
    if(( mruIntervalSelected != null ) && !(rb.Checked && (!radioButtonManual.Checked ) && (!radioButtonBulb.Checked)))
    {
     // Update interval settings with new value
     mruIntervalSelected.AutoRamp = rb.Checked;
    }
    UpdateSettingsView();
   }
  }//OnAutoRampChanged
  #endregion

  #region Variables
  /// <summary>
  /// Static, so the flag is shared by every instance of this panel.
  /// </summary>
  private static bool arrangingIntervalControls = false;
  #endregion

  #region Rules implementation
  public IntervalSettings Settings
  {
   get
   {
    // The schedule is sorted, and the even-interval controls are copied in, only when the settings
    // are read here.
    intervalSettings.Sort();
    intervalSettings.MinimumEvenIntervalMinutes = (long)numericUpDownMinimumEvenIntervalMinutes.Value;
    intervalSettings.UseEvenIntervalTimes = checkBoxUseEvenIntervalTimes.Checked;
    return intervalSettings;
   }//get
   set
   {
    // Keeps a reference to the given object rather than a copy, so edits in the panel change it
    // directly.
    intervalSettings = value;

    StringBuilder sb = new StringBuilder();
    sb.Append( "- When used, the time-lapse interval will follow the schedule specified in this list" );
    sb.AppendLine();
    sb.Append( "- The first item in the list must be 12:00:00 AM" );
    sb.AppendLine();
    sb.Append( "- An interval cannot be shorter than one second" );
    sb.AppendLine();
    sb.Append( "- An AutoRamp interval ramp will be ignored" );
    sb.AppendLine();
    sb.Append( "- The AutoRamp minimum twilight interval will supercede these values during twilight" );
    textBoxExplain.Text = sb.ToString();

    UpdateSettingsView();
   }//set
  }//Settings

  #endregion

  #region Event handlers

  /// <summary>
  /// Clamps a value into the control's range, since setting Value outside it is rejected by
  /// NumericUpDown. For example, 2 minimum even minutes shows as 5 and 45 shows as 30.
  /// </summary>
  private decimal ConstrainedToLimits( NumericUpDown myControl, decimal myInput)
  {
   // Constrain values to reflect control limits
   return Math.Max( Math.Min( myInput, myControl.Maximum ), myControl.Minimum );
  }

  //
  // Update user interface to reflect latest settings
  //
  private void UpdateSettingsView()
  {
   // EnableIntervalSchedule gates the whole panel; UseIntervalSchedule below gates only the groups
   // inside it.
   panel1.Enabled = intervalSettings.EnableIntervalSchedule;

   // Prevent events from passing through control set
   arrangingIntervalControls = true;

   // Ensures there is a selection, first adding a default item if the list is empty.
   if( mruIntervalSelected == null )
   {
    if( intervalSettings.knownIntervals.Count == 0 )
     intervalSettings.knownIntervals.Add( new IntervalSettings.Interval() );
    mruIntervalSelected = (IntervalSettings.Interval)intervalSettings.knownIntervals[ 0 ];
   }

   // Make sure the selected interval is in the list, carrying its interval value
   IntervalSettings.Interval comparandInterval = mruIntervalSelected;
   // Finds the list item whose start time matches the selection and copies the interval value onto
   // it. If no start time matches, the selection itself is appended.
   bool intervalFound = false;
   foreach( IntervalSettings.Interval progressiveInterval in intervalSettings.knownIntervals )
   {
    if( mruIntervalSelected.TimeStart == progressiveInterval.TimeStart )
    {
     intervalFound = true;
     progressiveInterval.IntervalValue = comparandInterval.IntervalValue;
     break;
    }
   }
   if( !intervalFound )
    intervalSettings.knownIntervals.Add( mruIntervalSelected );

   // Refresh display

   listBoxKnownIntervals.DataSource = null;
   // Clearing DataSource first makes the ListBox read the same ArrayList again, so added or
   // removed items appear.
   listBoxKnownIntervals.DataSource = intervalSettings.knownIntervals;
   listBoxKnownIntervals.DisplayMember = "DisplayString";
   listBoxKnownIntervals.SelectedItem = mruIntervalSelected;
   // Reselects the item by its exact display text and falls back to index 0 when that text is not
   // found.
   listBoxKnownIntervals.SelectedIndex = listBoxKnownIntervals.FindStringExact( mruIntervalSelected.DisplayString );
   if( listBoxKnownIntervals.SelectedIndex < 0 )
    listBoxKnownIntervals.SelectedIndex = 0;

   // From here on, the controls are filled from the item the list actually selected.
   IntervalSettings.Interval previousInterval = (IntervalSettings.Interval)listBoxKnownIntervals.SelectedItem;

   if ( selectionGroupNumber == 3 )
    groupBoxAEMode.Enabled = false;
   else
    groupBoxAEMode.Enabled = true;

   // Show interval schedule status as well as selected interval
   groupBoxKnownIntervals.Enabled = intervalSettings.UseIntervalSchedule;
   groupBoxSelectedInterval.Enabled = intervalSettings.UseIntervalSchedule;
   checkBoxUseVariableInterval.Checked = intervalSettings.UseIntervalSchedule;
   checkBoxUseEvenIntervalTimes.Enabled = intervalSettings.UseIntervalSchedule;
   checkBoxUseEvenIntervalTimes.Checked = intervalSettings.UseEvenIntervalTimes;
   labelUseEvenIntervalTimes.Enabled = intervalSettings.UseIntervalSchedule;

   // Set displayed AEMode names
   radioButtonAv.Text = IntervalSettings.Interval.AEModeName( IntervalSettings.Interval.AEMode_Kind.AV );
   radioButtonTv.Text = IntervalSettings.Interval.AEModeName( IntervalSettings.Interval.AEMode_Kind.TV );
   radioButtonP.Text = IntervalSettings.Interval.AEModeName( IntervalSettings.Interval.AEMode_Kind.P );
   radioButtonManual.Text = IntervalSettings.Interval.AEModeName( IntervalSettings.Interval.AEMode_Kind.MANUAL );
   radioButtonBulb.Text = IntervalSettings.Interval.AEModeName( IntervalSettings.Interval.AEMode_Kind.BULB );
   radioButtonNoChange.Text = IntervalSettings.Interval.AEModeName( IntervalSettings.Interval.AEMode_Kind.NO_CHANGE );

   // Set correct radio button based on AEMode
   switch( previousInterval.AEMode )
   {
    case( IntervalSettings.Interval.AEMode_Kind.AV ):
    {
     radioButtonAv.Checked = true;
     break;
    }
    case( IntervalSettings.Interval.AEMode_Kind.TV ):
    {
     radioButtonTv.Checked = true;
     break;
    }
    case( IntervalSettings.Interval.AEMode_Kind.P ):
    {
     radioButtonP.Checked = true;
     break;
    }
    case( IntervalSettings.Interval.AEMode_Kind.MANUAL ):
    {
     radioButtonManual.Checked = true;
     break;
    }
    case( IntervalSettings.Interval.AEMode_Kind.BULB ):
    {
     radioButtonBulb.Checked = true;
     break;
    }
    case( IntervalSettings.Interval.AEMode_Kind.NO_CHANGE ):
    {
     radioButtonNoChange.Checked = true;
     break;
    }
   }

   // Show AutoRamp setting of the selected item
   checkBoxAutoRamp.Checked = previousInterval.AutoRamp;

   // Enable even interval minutes only when used
   numericUpDownMinimumEvenIntervalMinutes.Enabled = ( intervalSettings.UseIntervalSchedule && intervalSettings.UseEvenIntervalTimes );

   // The minimum even interval is shown clamped to 5–30, but the clamped value is stored only when
   // Settings is next read.
   numericUpDownMinimumEvenIntervalMinutes.Value = ConstrainedToLimits( numericUpDownMinimumEvenIntervalMinutes, (decimal) intervalSettings.MinimumEvenIntervalMinutes );

   // Show time of day of the selected item
   dateTimePickerTimeStart.Value = new DateTime( 2000, 1, 1, previousInterval.TimeStart.Hours, previousInterval.TimeStart.Minutes, previousInterval.TimeStart.Seconds );

   // Avoid ability to accidently change the 12:00:00 list item
   dateTimePickerTimeStart.Enabled = ( listBoxKnownIntervals.SelectedIndex != 0 );

   // Hours, minutes and seconds are taken as separate components and each clamped; the hours box
   // allows at most 24.
   numericUpDownHours.Value = ConstrainedToLimits( numericUpDownHours, (decimal)previousInterval.IntervalValue.Hours );
   numericUpDownMinutes.Value = ConstrainedToLimits( numericUpDownMinutes, (decimal)previousInterval.IntervalValue.Minutes );
   numericUpDownSeconds.Value = ConstrainedToLimits( numericUpDownSeconds, (decimal)previousInterval.IntervalValue.Seconds );
   labelStepCount.Enabled = intervalSettings.UseIntervalSchedule;
   // The step count is worked out from the whole schedule, not from the selected item.
   labelStepCount.Text = String.Format( "{0} steps in 24 hours", intervalSettings.CalculateSteps() );

   // Show notes in list view about options
   textBoxExplain.Visible = intervalSettings.UseIntervalSchedule;

   // Show the interval that would be used at the current time
   TimeSpan intervalValue = new TimeSpan( this.intervalSettings.IntervalMillisecondsAtTime( DateTime.Now ) * TimeSpan.TicksPerMillisecond );
   labelIntervalNow.Text = string.Format( "Interval now would be {0:hh\\:mm\\:ss}", intervalValue );
   labelIntervalNow.Visible = intervalSettings.UseIntervalSchedule;

   // Enable events to pass through control set
   arrangingIntervalControls = false;
  }//UpdateSettingsView
  #endregion

  /// <summary>
  /// Exposes the inner panel, which holds every visible control of this user control.
  /// </summary>
  public Panel Panel
  {
   get
   {
    return this.panel1;
   }
  }//Panel

 }//public partial class IntervalSettingsPanel : UserControl
}//namespace TordeVex
