/*
 * Builds a tree of DirectoryHeaderClass nodes that mirrors a folder hierarchy on disk, and marks
 * nodes in that tree as selected. The first root node is the real folder, under a translated
 * label. Three extra virtual branches can follow it, each identified by a tag constant instead of
 * a path. Every subfolder level is read up front by recursion. Two helpers then walk a finished
 * tree: one finds a node by its full path and expands its ancestors, and the other follows path
 * segments by name from the first root node.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using NorreRex.Model.FppLoadSave;
using FppTranslator;

namespace NorreRex.BO.FppLoadSave
{
    public class BODirectoryHeader
    {
        /// <summary>
        /// Index 0 is always the real root. Indexes 1 to 3 hold the Recent, Most used and Favorite
        /// branches only when addConvenientBranch is true. Directory.GetDirectories throws if
        /// rootPath does not exist.
        /// </summary>
        public ObservableCollection<DirectoryHeaderClass> GetSubDirectories(string rootPath, bool addConvenientBranch)
        {
            ObservableCollection<DirectoryHeaderClass> _root = new ObservableCollection<DirectoryHeaderClass>();
            DirectoryHeaderClass _elem = new DirectoryHeaderClass(FppTranslatorMsg.GetValue("COMUNE", ""), rootPath);
            _root.Add(_elem);

            if (addConvenientBranch)
            {
                DirectoryHeaderClass _elemRecent = new DirectoryHeaderClass(FppTranslatorMsg.GetValue("RECENTI", ""),GenericConstants.ROOT_RECENT_DIRECTORYTAG);
                _root.Add(_elemRecent);
                DirectoryHeaderClass _elemMostUsed = new DirectoryHeaderClass(FppTranslatorMsg.GetValue("PIU_USATI", ""), GenericConstants.ROOT_MOSTUSED_DIRECTORYTAG);
                _root.Add(_elemMostUsed);
                DirectoryHeaderClass _elemFavorite = new DirectoryHeaderClass(FppTranslatorMsg.GetValue("PREFERITI", ""), GenericConstants.ROOT_FAVORITE_DIRECTORYTAG);
                _root.Add(_elemFavorite);
            }
            // Only the real root is filled with folders here. The virtual branches are resolved
            // later by their tag, not from disk.
            _root[0].Folders = new ObservableCollection<DirectoryHeaderClass>();
            string[] dirs = Directory.GetDirectories(rootPath);
            for (int i = 0; i < dirs.Count(); i++)
            {
                // The node name is the last backslash-separated segment, so "C:\Data\Sub" gives
                // "Sub".
                string[] split = dirs[i].Split('\\');
                DirectoryHeaderClass _elemFolders = new DirectoryHeaderClass(split[split.Count() - 1], dirs[i]);
                _root[0].Folders.Add(_elemFolders);
                // Folders[i] is the node added just above, because this collection is new and is
                // filled in the same order as dirs.
                _root[0].Folders[i].Folders = LoadSubDirs(dirs[i]);
            }
            return _root;
        }

        /// <summary>
        /// Reads the whole subtree depth-first with no depth limit, so a deep or large hierarchy is
        /// loaded entirely before the tree is returned.
        /// </summary>
        private ObservableCollection<DirectoryHeaderClass> LoadSubDirs(string dir)
        {
            ObservableCollection<DirectoryHeaderClass> _root = new ObservableCollection<DirectoryHeaderClass>();
            string[] subDirs = Directory.GetDirectories(dir);
            for (int i = 0; i < subDirs.Count(); i++)
            {
                string[] split = subDirs[i].Split('\\');
                DirectoryHeaderClass _elem = new DirectoryHeaderClass(split[split.Count() - 1], subDirs[i]);
                _root.Add(_elem);
                _root[i].Folders = LoadSubDirs(subDirs[i]);
            }
            return _root;
        }

        public ObservableCollection<DirectoryHeaderClass> CreatePathTree(string rootPath, bool addConvenientBranch)
        {
            // A null root gives an empty tree rather than an exception.
            if (rootPath == null)
            {
                return new ObservableCollection<DirectoryHeaderClass>();
            }
            return GetSubDirectories(rootPath, addConvenientBranch);
        }

        /// <summary>
        /// Runs a depth-first search for the first node whose CompletePath equals branchSelected
        /// and marks only that node selected. As the recursion unwinds, each ancestor of the match
        /// is expanded, and the search stops at the first hit.
        /// </summary>
        public bool SetSelectedElement(ObservableCollection<DirectoryHeaderClass> treePath, string branchSelected)
        {
            bool _found = false;
            for (int i = 0; i < treePath.Count; i++)
            {
                if (treePath[i].CompletePath == branchSelected)
                {
                    treePath[i].IsSelected = true;
                    _found = true;
                    break;
                }
                // _found is overwritten on every sibling, so a miss in an earlier sibling's
                // subtree has no effect once a later one matches.
                _found = SetSelectedElement(treePath[i].Folders, branchSelected);
                if (_found)
                {
                    treePath[i].IsExpanded = true;
                    break;
                }
            }

            return _found;
        }

        /// <summary>
        /// Starts at the first root node and looks for each non-empty segment among the current
        /// level's children by Name. A segment with no match is skipped, and the walk does not
        /// stop. For { "", "A", "B" } the "" is skipped, A is found under the root (the root is
        /// expanded), then B is found under A. The last matched node, or the root if nothing
        /// matched, ends up selected.
        /// </summary>
        public void SetSelectedCurrentFromPath(string[] ArrayPath, ObservableCollection<DirectoryHeaderClass> Folders)
        {
            if (Folders.Count == 0)
            {
                return;
            }
            DirectoryHeaderClass _selected = Folders.First();
            ObservableCollection<DirectoryHeaderClass> _nextElem = Folders.First().Folders;

            foreach (string item in ArrayPath)
            {
                if (item == "")
                {
                    continue;
                }
                foreach (DirectoryHeaderClass child in _nextElem)
                {
                    if (child.Name == item)
                    {
                        _selected.IsExpanded = true;
                        _selected = child;
                        // If the matched child has no subfolders, the search level stays where it
                        // was, so later segments are still looked for among the same siblings.
                        if (child.Folders.Count > 0)
                        {
                            _nextElem = child.Folders;
                        }
                    }
                }
            }
            _selected.IsSelected = true;
        }
    }
}
