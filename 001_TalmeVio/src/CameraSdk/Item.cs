using System;
using System.Collections;

namespace CameraSdk
{
    /// <summary>
    /// One entry of the camera's storage tree: the camera, a volume, a folder or a file. The path
    /// is taken from the path stack when the entry is made, outermost name first, each name
    /// followed by "/", so a file name can be appended to it.
    /// </summary>
    internal class Item
    {
        public string name;
        public ItemKind itemType;
        public int numItems;
        public int depth;
        public ulong maxCapacity;
        public ulong freeSpaceInBytes;
        public string fileName = "";
        public IntPtr folderPtr = IntPtr.Zero;
        public string filePath;

        public Item(string p_Name, ItemKind p_Kind, int p_NumItems, int p_Depth, Stack p_PathStack)
            : this(p_Name, p_Kind, p_NumItems, p_Depth, 0, 0, p_PathStack)
        {
        }

        public Item(string p_Name, ItemKind p_Kind, int p_NumItems, int p_Depth, ulong p_MaxCapacity, ulong p_FreeSpace, Stack p_PathStack)
        {
            name = p_Name;
            itemType = p_Kind;
            numItems = p_NumItems;
            depth = p_Depth;
            maxCapacity = p_MaxCapacity;
            freeSpaceInBytes = p_FreeSpace;
            // A Stack enumerates from the top, so the names are reversed to read from the root.
            object[] names = p_PathStack.ToArray();
            Array.Reverse(names);
            filePath = "";
            foreach (object n in names)
                filePath += n + "/";
        }
    }
}
