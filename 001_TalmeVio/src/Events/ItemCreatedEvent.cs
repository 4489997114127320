/*
 * Wraps one ImageFile in a setting-style event object. The constructor stores the file through the
 * Item property, and ToString prints it after a fixed prefix.
 */
using CameraControls;
using CameraSdk;
using System;

namespace Events
{
    /// <summary>
    /// Object emitted by camera without a direct request.
    /// </summary>
    public class ItemCreatedEvent : SettingBase
    {
        /// <summary>
        /// Holds whatever was last assigned through Item, including null.
        /// </summary>
        private ImageFile _item;

        public ItemCreatedEvent(ImageFile item)
        {
            Item = item;
        }

        public override string ToString()
        {
            return string.Format("EvItemCreated: Item={0:X}", Item);
        }

        public ImageFile Item
        {
            get
            {
                return _item;
            }

            set
            {
                _item = value;
            }
        }
    }
}
