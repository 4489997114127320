using System;
using System.Collections;
using System.Xml.Serialization;

namespace TalmeVio
{
    // Store a list of commands to send to the Camera
    [Serializable()]   // marked as serializable so can be written to xml file
    public class CameraCommandSequence : ICloneable
    {
        private string name;
        // XmlArrayItem attribute means CameraCommand type needed even when polymorphic
        [XmlArrayItem(typeof(CameraCommand))]
        private ArrayList seqn;

        // public properties with get/set needed for xml serialization

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public ArrayList Seqn
        {
            get
            {
                return seqn;
            }
            set
            {
                seqn = value;
            }
        }

        /// <summary>
        /// A new sequence starts with a placeholder name and an empty list, never null, so Clone
        /// and serialization can use seqn directly.
        /// </summary>
        public CameraCommandSequence()
        {
            name = "unnamed command sequence";
            seqn = new ArrayList();
        }

        // Unlike default shallow copy, make copy of arraylist too
        public object Clone()
        {
            CameraCommandSequence ccs = new CameraCommandSequence();
            ccs.name = String.Copy(name);
            // ArrayList.Clone copies the list but not its elements, so the copy and the original
            // share the same command objects.
            ccs.seqn = ((ArrayList)(seqn.Clone()));
            return ccs;
        }
    }
}
