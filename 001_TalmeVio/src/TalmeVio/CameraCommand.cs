/*
 * Stores one scripted camera step as a verb, a subject name and a string value, and applies it to
 * a CameraController. ExecuteCommand dispatches on the verb to the owner's cameraModel or shutter
 * methods. It returns false only when a Required check fails or any exception is thrown.
 */
using System;
using System.Text;
using CameraControl2;

namespace TalmeVio
{
    /// <summary>
    /// The fields are an enum and two strings, so the whole command can be serialized.
    /// </summary>
    [Serializable()]
    public class CameraCommand: ICloneable
    {
        #region Instance Fields

        private CameraCommand.Verb action;

        private string subject;

        private string strValue;

        #endregion

        #region Accessor/Mutator Methods

        public CameraCommand.Verb Action
        {
            get { return (action); }
            set { action = value; }
        }

        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public string StrValue
        {
            get { return strValue; }
            set { strValue = value; }
        }

        #endregion

        /// <summary>
        /// "Nothing should happen" CTOR
        /// </summary>
        public CameraCommand()
        {
            // A default command is a no-op, so ExecuteCommand on it returns true.
            action = Verb.Nop;
            subject = "Do";
            strValue = "Nothing";
        }

        /// <summary>
        /// Parametrized constructor.
        /// </summary>
        /// <param name="act">An element from the <code>Verbs</code> enumerator</param>
        /// <param name="subj">The variable in the model</param>
        /// <param name="strval">The value for that verb to act with</param>
        public CameraCommand(Verb act, string subj, string strval)
        {
            action = act;
            subject = subj;
            strValue = strval;
        }

        #region Verb structure/enumeration

        /// <summary>
        /// Values are numbered implicitly from Nop = 0, so inserting or reordering members changes
        /// the number each existing name carries.
        /// </summary>
        public enum Verb
        {
            Nop = 0,
            SetProperty,
            Verify,
            WaitMilliseconds,
            Required,
            SetShutter,
            DropAnchor,
            SetRelativeToAnchor
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            CameraCommand cameraCommand = new CameraCommand();
            cameraCommand.action = this.action; // enum copies by value
            // string.Copy throws ArgumentNullException on null, so cloning a command whose subject
            // or value is null throws.
            cameraCommand.subject = string.Copy(this.subject); //deep strcopy
            cameraCommand.strValue = string.Copy(this.strValue); //deep
            return cameraCommand;
        }

        #endregion

        /// <summary>
        /// String representation of the command.
        /// </summary>
        /// <returns>Verb, subject and value as text.</returns>
        public override string ToString()
        {
            StringBuilder general = new StringBuilder();
            // Enum.GetName returns null for an undefined value, and appending null adds nothing.
            // For example, SetProperty with subject "Av" and value "5.6" gives "SetProperty:Av =
            // 5.6".
            general.Append(Enum.GetName(typeof(Verb), action));
            general.Append(":"); // separate verb and subject
            general.Append(subject);
            general.Append(" = ");
            general.Append(strValue); // the value the subject title should be set to
            return general.ToString();
        }

        /// <summary>
        /// Main execution member
        /// </summary>
        public bool ExecuteCommand(CameraController owner, string who_was_last)
        {
            // Stays true unless a Required check fails or an exception is caught; Nop and
            // WaitMilliseconds do nothing here.
            bool realized_now = true; // assume success

            try
            {
                switch (this.action)
                {
                    case Verb.Nop:
                        break;
                    case Verb.SetProperty:
                        owner.cameraModel.SetByNameAndValue(owner, this.Subject, this.StrValue);
                        break;
                    case Verb.Verify:
                        // who_was_last is used only by this verb.
                        owner.cameraModel.VerifyByNameAndValue(owner, this.Subject, this.StrValue, who_was_last);
                        break;
                    case Verb.WaitMilliseconds:
                        break;
                    case Verb.Required:
                        // Only a ModelName subject is checked, ignoring case in both comparisons;
                        // a Required command with any other subject succeeds.
                        if (string.Compare(this.Subject, "ModelName", true) == 0)
                        {
                            if (string.Compare(owner.cameraModel.ModelName, this.StrValue, true) == 0)
                                realized_now = true;
                            else
                                realized_now = false;
                        }
                        break;
                    case Verb.SetShutter:
                        owner.shutter.SetByNameAndValue(this.subject, this.StrValue);
                        break;
                    case Verb.DropAnchor:
                        owner.cameraModel.DropAnchor(owner, this.subject);
                        break;
                    case Verb.SetRelativeToAnchor:
                        owner.cameraModel.SetByNameAndValueRelative(owner,this.subject,this.StrValue);
                        break;
                }
            }
            catch
            {
                // Every exception, including one from a null owner or member, is swallowed and
                // reported as false.
                realized_now = false;
            }
            return realized_now;
        }
    }
}
