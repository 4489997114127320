/*
 * Walks the storage tree of a connected camera through the controller's manager and records it as
 * a flat list of Item entries, tracking which image is newest. The walk goes from the camera to
 * its volumes, then only into each volume's DCIM folder and its subfolders. A shared path stack
 * holds the names above the current entry, and each new Item receives it. With listing on, a walk
 * rebuilds Contents; with a target name, it leaves the matching file handle in FunctionalItem for
 * FindByName; every walk also overwrites the Last fields. Rescan compares a fresh listing with the
 * previous one folder by folder to update the Newest fields, and ToString and SelectFileNames read
 * the stored list.
 */
using System;
using System.Text;
using System.Collections;
using SOLDAFEN;
using CameraSdk;
using CameraSdk2;

namespace CameraControl2
{
    public class CameraStorageScanner
    {
        /// <summary>
        /// Status value that the manager calls return on success; every child loop below stops at
        /// the first other value.
        /// </summary>
        private const uint EDS_ERR_OK = 0;

        #region Member Variables
        IntPtr m_camera = IntPtr.Zero;
        string m_camera_name = "";
        /// <summary>
        /// Names of the volume and folders above the entry being visited; each traversal pushes on
        /// entry and pops on exit, and m_Traverse_Storage starts every walk with a new stack.
        /// </summary>
        Stack m_PathStack;
        private CameraController m_detect;
        /// <summary>
        /// When false, only the child at the last index of each folder is treated as a file, so
        /// listings and name searches see at most one file per folder.
        /// </summary>
        public bool ShowAll { get; set; }
        /// <summary>
        /// The constructor sets the Newest fields from the Last fields after the first walk, and
        /// Rescan sets them when a folder's last file changed between scans.
        /// </summary>
        public IntPtr NewestHandle;
        public string NewestName;
        public string NewestFolder;
        /// <summary>
        /// The Last fields are overwritten for every nonempty file name a walk visits, so after any
        /// walk, including FindByName, they hold the final file in traversal order.
        /// </summary>
        public IntPtr LastHandle;
        public string LastName;
        public string LastFolder;
        /// <summary>
        /// Result slot for FindByName: it is cleared before the walk and set for each matching
        /// file, so the last match wins.
        /// </summary>
        private IntPtr FunctionalItem;
        /// <summary>
        /// Contents holds the current listing in depth-first order; Previous holds the listing
        /// Rescan compares against.
        /// </summary>
        ArrayList Contents;
        ArrayList Previous;
        #endregion

        /// <summary>
        /// Leaves m_detect and m_camera unset; only the other constructor supplies the controller
        /// that every walk goes through.
        /// </summary>
        public CameraStorageScanner()
        {
            m_init();
        }

        public CameraStorageScanner(CameraController p_Detect)
        {
            m_init();
            m_camera = p_Detect.CameraDevice;
            m_camera_name = p_Detect.Name;
            m_detect = p_Detect;
            // The first walk lists storage and leaves LastName at the final file visited; the walk
            // inside FindByName then fetches that file's handle, which becomes the starting
            // Newest.
            m_Traverse_Storage(m_camera, true, "");
            NewestHandle = FindByName(LastName);
            NewestName = String.Copy(LastName);
            NewestFolder = String.Copy(LastFolder);
            m_PathStack = new System.Collections.Stack(10);

        }

        private void m_init()
        {
            ShowAll = true;
            NewestHandle = IntPtr.Zero;
            NewestName = "";
            NewestFolder = "";
            LastName = "";
            LastFolder = "";
            LastHandle = IntPtr.Zero;
            Previous = new ArrayList();
            Contents = new ArrayList();
            NewestHandle = LastHandle;
            NewestName = String.Copy(LastName);
            NewestFolder = String.Copy(LastFolder);
            m_PathStack = new System.Collections.Stack(10);
        }

        /// <summary>
        /// With p_KeepOldScan true, the old list becomes Previous. Any new folder whose name
        /// matches an earlier entry (ignoring case) but whose last file differs becomes newest: a
        /// folder that last held IMG_0010.JPG and now ends with IMG_0011.JPG sets NewestName to
        /// IMG_0011.JPG. With false, the listing is only refreshed.
        /// </summary>
        public void Rescan(bool p_KeepOldScan)
        {
            if (p_KeepOldScan) Previous = Contents;
            Contents = new ArrayList();
            // A null name disables matching, so this walk only lists.
            m_Traverse_Storage(m_camera, true, null);
            if (p_KeepOldScan)     // compare new scans to old scans
            {

                foreach (Item newitem in Contents)
                {

                    switch (newitem.itemType)
                    {
                        case ItemKind.Folder:
                            // Previous holds every kind of entry, so any earlier entry with the
                            // same name is compared; if several folders changed, the last one in
                            // the listing wins.
                            foreach (Item item in Previous)
                            {
                                if (string.Compare(newitem.name, item.name, true) == 0) // same folder name
                                {
                                    if (string.Compare(newitem.fileName, item.fileName, true) != 0) // last file changed
                                    {
                                        NewestFolder = newitem.filePath;
                                        NewestName = newitem.fileName;
                                        NewestHandle = newitem.folderPtr;
                                    }
                                }

                            }
                            break;
                        case ItemKind.Volume:
                            break;
                        case ItemKind.Camera:
                            break;
                        case ItemKind.File:
                            break;
                    }

                }
            }
            // The walk inside FindByName replaces the handle taken from the folder with the handle
            // of a file matching the newest name, or IntPtr.Zero when none matches; it also
            // rewrites the Last fields.
            NewestHandle = FindByName(NewestName);
        }

        /// <summary>
        /// Returns IntPtr.Zero for a null name or when nothing matches; the comparison ignores
        /// case.
        /// </summary>
        public IntPtr FindByName(string LastImageName)
        {
            FunctionalItem = IntPtr.Zero;
            m_Traverse_Storage(m_camera, false, LastImageName);
            return FunctionalItem;
        }
        /// <summary>
        /// p_DoList controls whether Camera, Volume, Folder and File entries are added to Contents.
        /// </summary>
        private uint m_Traverse_Storage(IntPtr p_parentRef, bool p_DoList, String p_LastImageName)
        {
            int numChildren = 0;
            m_PathStack = new System.Collections.Stack(10);
            uint currentError = m_detect.manager.GetChildCount(p_parentRef, out numChildren);

            if (currentError == EDS_ERR_OK)
            {
                if (p_DoList)
                {
                    // The camera entry has depth 0 and counts its direct children, the volumes.
                    Item it = new Item(m_camera_name, ItemKind.Camera, numChildren, 0, m_PathStack);
                    Contents.Add(it);
                }
                for (int i = 0; i < numChildren && currentError == EDS_ERR_OK; i++)
                {
                    IntPtr childRef = IntPtr.Zero;
                    currentError = m_detect.manager.GetChildAtIndex(p_parentRef, i, out childRef);
                    if (currentError == EDS_ERR_OK)
                    {
                        // A failing child ends the loop and its status is returned; the child
                        // handle is released either way.
                        currentError = m_Log_Storage(childRef, p_DoList, p_LastImageName);
                        m_detect.manager.Release(childRef);
                    }
                }
            }
            return currentError;
        }

        /// <summary>
        /// Handles one volume: pushes its label, optionally lists it at depth 1 with capacity and
        /// free space, and descends only into a child folder named exactly DCIM, matched
        /// case-sensitively; other children are released unvisited.
        /// </summary>
        private uint m_Log_Storage(IntPtr p_parentRef, bool p_DoList, String p_LastImageName)
        {
            int numChildren = 0;
            EDSDK.EdsVolumeInfo vi;
            string m_name;
            uint err = m_detect.manager.GetChildCount(p_parentRef, out numChildren);

            if (err == EDS_ERR_OK)
            {
                // If reading volume info fails, the error stops the child loop, but the label is
                // still pushed and later popped, so the stack stays balanced.
                err = m_detect.manager.GetVolumeInfo(p_parentRef, out vi);
                m_name = vi.szVolumeLabel;
                m_PathStack.Push(m_name);
                if (p_DoList)
                {
                    Item it = new Item(m_name, ItemKind.Volume, numChildren, 1,
                                            vi.MaxCapacity, vi.FreeSpaceInBytes, m_PathStack);
                    Contents.Add(it);
                }
                for (int i = 0; i < numChildren && err == EDS_ERR_OK; i++)
                {
                    IntPtr childRef = IntPtr.Zero;
                    err = m_detect.manager.GetChildAtIndex(p_parentRef, i, out childRef);
                    if (err == EDS_ERR_OK)
                    {
                        EDSDK.EdsDirectoryItemInfo newdirinfo;

                        err = m_detect.manager.GetDirectoryItemInfo(childRef, out newdirinfo);
                        if (newdirinfo.isFolder != 0 && (string.Compare(newdirinfo.szFileName, "DCIM") == 0))
                        {
                            m_name = newdirinfo.szFileName;
                            // DCIM is walked as level 2, so its subfolders are level 3 and their
                            // files level 4.
                            err = m_Traverse_Contents(childRef, 2, p_DoList, p_LastImageName);
                        }
                        m_detect.manager.Release(childRef);
                    }
                }
                m_PathStack.Pop();
            }
            return err;
        }

        /// <summary>
        /// Recursive walk of one folder: it lists the folder at p_Level and recurses into
        /// subfolders and handles files at p_Level + 1. The folder Item ic is created even when not
        /// listing, because it records the folder's last nonempty file name and handle.
        /// </summary>
        private uint m_Traverse_Contents(IntPtr p_parentRef, int p_Level, bool p_DoList, String p_LastImageName)
        // Level = 1  volume; 2  folder; 3  file object;
        {
            int numChildren = 0;
            int i;
            uint err = 0;
            uint releaseResult = 0;
            bool found = false;
            err = m_detect.manager.GetChildCount(p_parentRef, out numChildren);
            if (err == EDS_ERR_OK)
            {
                EDSDK.EdsDirectoryItemInfo diritem;
                string m_name;
                err = m_detect.manager.GetDirectoryItemInfo(p_parentRef, out diritem);
                m_name = diritem.szFileName;
                m_PathStack.Push(m_name);
                Item ic = new Item(m_name, ItemKind.Folder, numChildren, p_Level, m_PathStack);
                if (p_DoList)
                {
                    Contents.Add(ic);
                }

                for (i = 0; i < numChildren && err == EDS_ERR_OK; i++)
                {
                    IntPtr childRef = IntPtr.Zero;
                    err = m_detect.manager.GetChildAtIndex(p_parentRef, i, out childRef);
                    if (err == EDS_ERR_OK)
                    {
                        err = m_detect.manager.GetDirectoryItemInfo(childRef, out diritem);
                        if (diritem.isFolder != 0)
                        {
                            m_name = diritem.szFileName;
                            err = m_Traverse_Contents(childRef, p_Level + 1, p_DoList, p_LastImageName);
                        }
                        else
                        {
                            // With ShowAll false, a folder of 5 children only considers index 4,
                            // and only if that child is not a folder.
                            if (ShowAll || (i == numChildren - 1))
                            {
                                string objname = diritem.szFileName;
                                Item newitem = new Item(objname, ItemKind.File, 0, p_Level + 1, m_PathStack);
                                if (p_DoList) Contents.Add(newitem);

                                if (objname.Length > 0)
                                {
                                    // Each nonempty file overwrites these fields, so the folder
                                    // ends with its last such file and the Last fields with the
                                    // last file of the whole walk.
                                    ic.folderPtr = childRef;
                                    ic.fileName = objname;
                                    LastHandle = childRef;
                                    LastName = objname;
                                    LastFolder = newitem.filePath;
                                    if (p_LastImageName != null)
                                    {
                                        // Case-insensitive comparison, so img_0001.jpg matches
                                        // IMG_0001.JPG.
                                        if (string.Compare(objname, p_LastImageName, true) == 0)
                                        {
                                            found = true;
                                            FunctionalItem = childRef;
                                        }
                                    }
                                }


                            }
                        }
                        // A matched handle is not released here, so FunctionalItem keeps a handle
                        // that has not been released.
                        if (!found) releaseResult = m_detect.manager.Release(childRef);
                    }
                }
                // This pop matches the push above, so sibling folders get the correct path.
                m_PathStack.Pop();
            }
            return err;
        }

        /// <summary>
        /// Prints Newest and Last with their handles in hexadecimal, then one line per listed
        /// entry, indented four spaces per depth.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            int filecount = 0;
            sb.Append(string.Format("Newest Image is '{0}' at {1} in {2}",
                        NewestName, NewestHandle.ToString("X"), NewestFolder));
            sb.Append(Environment.NewLine);
            sb.Append(string.Format("Last Image is '{0}' at {1} in {2}",
            LastName, LastHandle.ToString("X"), LastFolder));
            sb.Append(Environment.NewLine);
            sb.Append("-------------Camera Storage Contents--------------" + Environment.NewLine);
            foreach (Item item in Contents)
            {
                for (int i = 0; i < item.depth; i++)
                {
                    sb.Append("    ");
                }
                switch (item.itemType)
                {
                    case ItemKind.Camera:
                        sb.Append(string.Format("Camera '{0}': {1} volume(s)", item.name, item.numItems));
                        sb.Append(Environment.NewLine);
                        break;
                    case ItemKind.Volume:
                        sb.Append(string.Format("Volume '{0}': {1} folder(s), capacity={2}, free space={3}",
                                                    item.name, item.numItems, item.maxCapacity, item.freeSpaceInBytes));
                        sb.Append(Environment.NewLine);
                        break;
                    case ItemKind.Folder:
                        sb.Append(string.Format("Folder '{0}': {1} entry(s), last is '{2}' at {3}", item.name,
                                                    item.numItems, item.fileName, item.folderPtr.ToString("X")));
                        sb.Append(Environment.NewLine);
                        break;
                    case ItemKind.File:
                        // filecount runs over the whole list, not per folder. The first 19 file
                        // entries print their names; later ones print a placeholder line unless
                        // the count equals the entry's depth.
                        filecount++;
                        if (filecount == 1 || filecount < 20 || filecount == item.depth)
                            sb.Append(string.Format("'{0}'", item.name));
                        else sb.Append("   ...   ");
                        sb.Append(Environment.NewLine);
                        break;
                }
            }
            sb.Append("---------------------------------------" + Environment.NewLine);
            return sb.ToString();
        }
        /// <summary>
        /// Returns distinct file names from the stored listing, sorted. Meeting p_CurrentImage
        /// empties the list and skips that name, so only names after its last occurrence remain:
        /// files A, B, C, D with B give C, D. An absent or empty name returns all distinct names.
        /// </summary>
        public ArrayList SelectFileNames(string p_CurrentImage)
        {
            ArrayList FileList = new ArrayList();
            foreach (Item item in Contents)
            {
                switch (item.itemType)
                {
                    case ItemKind.File:
                        bool found = false;
                        for (int i = 0; (!found && i < FileList.Count); i++)
                        {
                            // The duplicate check is case-sensitive and linear, so A.JPG and a.jpg
                            // both stay.
                            if (string.Compare((string)FileList[i], item.name) == 0)
                            {
                                found = true;
                            }
                        }
                        if (!found)
                        {
                            if (p_CurrentImage.Length > 0 && (String.Compare(p_CurrentImage, item.name, StringComparison.CurrentCulture) == 0))
                            {
                                FileList = new ArrayList();	// reset itemlist
                            }
                            else FileList.Add(item.name);
                        }
                        break;
                    case ItemKind.Camera:
                        break;
                    case ItemKind.Volume:
                        break;
                    case ItemKind.Folder:
                        break;
                }
            }
            // ArrayList.Sort uses the default comparer, so strings are ordered by the current
            // culture.
            FileList.Sort();
            return FileList;
        }
    }
}
