/*
 * Holds one record of seven text values and four integer values in private fields behind public
 * properties. Text properties hand back their stored value trimmed at both ends, while integer
 * properties pass values through unchanged.
 */
using System;

namespace Qualevel.Data
{
    public class StrBui
    {
        public StrBui()
        {
        }

        public string name
        {
            // Trimming happens on every read, not on write, so the field keeps any surrounding
            // spaces. A text property that was never assigned holds null, and reading it throws
            // NullReferenceException.
            get { return b_name.Trim(); }
            set { b_name = value; }
        }

        public string protype
        {
            get { return b_protype.Trim(); }
            set { b_protype = value; }
        }

        public string proice
        {
            get { return b_proice.Trim(); }
            set { b_proice = value; }
        }

        public string proicetype
        {
            get { return b_proicetype.Trim(); }
            set { b_proicetype = value; }
        }

        public string propertype
        {
            get { return b_propertype.Trim(); }
            set { b_propertype = value; }
        }

        public string toward
        {
            get { return b_toward.Trim(); }
            set { b_toward = value; }
        }

        public string differ
        {
            get { return b_differ.Trim(); }
            set { b_differ = value; }
        }

        /// <summary>
        /// Integer properties read as 0 until assigned, unlike the text ones.
        /// </summary>
        public int allfloor
        {
            get { return b_allfloor; }
            set { b_allfloor = value; }
        }

        public int film
        {
            get { return b_film; }
            set { b_film = value; }
        }

        public int scid
        {
            get { return b_scid; }
            set { b_scid = value; }
        }

        public int esid
        {
            get { return b_esid; }
            set { b_esid = value; }
        }

        private int b_allfloor;
        private int b_film;
        private int b_scid;
        private int b_esid;
        private string b_name;
        private string b_protype;
        private string b_proice;
        private string b_proicetype;
        private string b_propertype;
        private string b_toward;
        private string b_differ;
    }
}
