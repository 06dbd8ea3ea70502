/*
 * Plain record of an id, a parent id and a name; ParentID is stored as given, and nothing here
 * checks that it matches another record's ID.
 */
using System;

namespace Module
{
    public class LineInfo
    {
        public LineInfo() { }

        private Int32 id;
        private int parentid;
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        
        public Int32 ID
        {
            get { return id; }
            set { id = value; }
        }

        public int ParentID
        {
            get { return parentid; }
            set { parentid = value; }
        }

    }
}
