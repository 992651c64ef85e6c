/*
 * Holds an export configuration as a tree. CfgData keeps ordered GroupData items, and each
 * GroupData keeps ordered ParameterData items plus its own public integer fields. Every list
 * starts empty, grows by one element per Add call and keeps insertion order. Index lookups throw
 * ATLibraryException with ERR_INTERNAL_LIBRARY_ERROR when the index is not below the current
 * count.
 */
using System;

namespace ralnelin.ExportConfig
{
    public class CfgData
    {
        private GroupData[] _Groups;
        public CfgData()
        {
            _Groups = new GroupData[0];
        }

        public GroupData GetGroup(int Item)
        {
            // With two groups stored, indexes 0 and 1 return them, and index 2 throws the library
            // exception.
            if (_Groups.Length <= Item) throw new ATLibraryException(enErrorsID.ERR_INTERNAL_LIBRARY_ERROR);
            return _Groups[Item];
        }

        public void AddGroup(GroupData newGroup)
        {
            // A new array one element longer is allocated and the old entries copied in, so the
            // stored array is replaced on every add.
            GroupData[] newP = new GroupData[_Groups.Length + 1];
            Array.Copy(_Groups, newP, _Groups.Length);
            _Groups = newP;
            _Groups[_Groups.Length - 1] = newGroup;
        }

        public int GetGroupCount()
        {
            return _Groups.Length;
        }
    }

    public class GroupData
    {
        public int Name;
        public int ColumnCount;
        public int[] ValueName;

        private ParameterData[] Paremeters;
        public GroupData()
        {
            Paremeters = new ParameterData[0];
        }


        public ParameterData GetParameterData(int Item)
        {
            if (Paremeters.Length <= Item) throw new ATLibraryException(enErrorsID.ERR_INTERNAL_LIBRARY_ERROR);
            return Paremeters[Item];
        }

        public int GetParameterCount()
        {
            return Paremeters.Length;
        }

        public void AddParameterData(ParameterData newParameterData)
        {
            ParameterData[] newP = new ParameterData[Paremeters.Length + 1];
            Array.Copy(Paremeters, newP, Paremeters.Length);
            Paremeters = newP;
            Paremeters[Paremeters.Length - 1] = newParameterData;
        }
    }

    public class ParameterData
    {
        public int Name;
        public int[] ColumnText;

        public ParameterData(int ValueCount)
        {
            // ColumnText gets ValueCount slots, each preset to -1; for ValueCount 3 it starts as
            // {-1, -1, -1}.
            ColumnText = new int[ValueCount];
            for (int I = 0; I < ValueCount; I++)
                ColumnText[I] = -1;
        }
    }

    class CfgExpManager
    {
        public CfgExpManager()
        {
        }
    }
}
