/*
 * Enums name column positions inside comma-separated records, and ClassArrayList reads and
 * rewrites those records, each stored as one string in an ArrayList. Reading splits an entry on
 * commas and indexes the pieces, so a SETTING_TASK value such as NAME or FRIIO_TASK selects a
 * field. Editing one field splits the entry, replaces that field and joins the pieces back.
 * Lookups scan the entries in order and return the first match.
 */
namespace FrrioTaskScheduler
{
    using System;
    using System.Collections;

    /// <summary>
    /// MAX equals the number of members before it (13 here), so it can serve as a field count.
    /// </summary>
    public enum EditTaskData
    {
        FILE_NAME = 0,
        TASK_NAME = 1,
        CMD = 2,
        START_TIME = 3,
        END_DATE = 4,
        END_TIME = 5,
        ENABLE = 6,
        SCHEDULE = 7,
        CH = 8,
        TRIGGERS = 9,
        WEEK = 10,
        COMMENT = 11,
        DEVICE = 12,
        MAX = 13,
    }

    public enum GridData
    {
        ENABLE = 0,
        NEXT_TIME = 1,
        DURATION = 2,
        COMMENT = 3,
        TYPE = 4,
        CH = 5,
        RECENT_RUN_TIME = 6,
        NAME = 7,
        STATUS = 8,
        END_TIME = 9,
        DEVICE = 10,
        MAX = 11,
    }

    public enum SETTING_IEPG
    {
        NAME = 0,
        PATH = 1,
    }

    public enum SETTING_TASK
    {
        NAME = 0,
        PATH = 1,
        BACK_COLOR = 2,
        WORD_COLOR = 3,
        DISEABLE_COLOR = 4,
        STRAT_TIME = 5,
        END_TIME = 6,
        FRIIO_TASK = 7,
        FRIIO_ZONE = 8,
        FRIIO_REC_DRIVE = 9,
        RESERVE1 = 10,
        RESERVE2 = 11,
        RESERVE3 = 12,
        MAX = 13,
    }

    public enum CreateTaskMode
    {
        NEW = 0,
        EDIT = 1,
        IEPG = 2,
    }

    public class ClassArrayList
    {
        /// <summary>
        /// Copy is cleared and then refilled with the same element references in order, so the
        /// strings are shared rather than duplicated.
        /// </summary>
        public void CopyArrayList(ArrayList Original, ArrayList Copy)
        {
            Copy.Clear();
            for (int i = 0; i < Original.Count; i++)
            {
                Copy.Add(Original[i]);
            }
        }

        public int ArrayList_Count(int No, ArrayList AL)
        {
            // An empty entry still yields one field, and "a,,b" yields three, because Split keeps
            // empty pieces.
            string[] s = AL[No].ToString().Split(new char[] { ',' });
            return s.GetLength(0);
        }

        public string[] ArrayList_Get(int No, ArrayList AL)
        {
            string[] s = AL[No].ToString().Split(new char[] { ',' });
            return s;
        }

        public string ArrayList_Get(int No, int ST, ArrayList AL)
        {
            string[] s = AL[No].ToString().Split(new char[] { ',' });
            return s[ST];
        }

        public void ArrayList_Edit(int No, string Word, ArrayList AL)
        {
            AL[No] = Word;
        }

        public void ArrayList_Edit(int TaskNo, int StringNo, string Word, ArrayList AL)
        {
            // Example: entry "a,b,c" with StringNo 1 and Word "x" becomes "a,x,c". A comma inside
            // Word makes the entry read back with an extra field.
            string[] s = ArrayList_Get(TaskNo, AL);
            string Task = "";
            s[StringNo] = Word;

            // The loop stops one short so that the last field is appended without a trailing
            // comma.
            for (int i = 0; i < s.GetLength(0) - 1; i++)
            {
                Task = Task + s[i] + ",";
            }
            Task += s[s.GetLength(0) - 1];
            AL[TaskNo] = Task;
        }

        public void ArrayList_Add(string Word, ArrayList AL)
        {
            AL.Add(Word);
        }

        public void ArrayList_Del(int No, ArrayList AL)
        {
            AL.RemoveAt(No);
        }

        public bool String_Check(string check, string Data)
        {
            // Returns whether Data contains check as a substring. The argument order decides which
            // string must contain the other.
            if (Data.IndexOf(check) == -1)
            {
                return false;
            }
            return true;
        }

        public bool ArrayList_Check(string s, ArrayList AL)
        {
            for (int i = 0; i < AL.Count; i++)
            {
                // Only field 0 of each entry is tested, and a partial match counts.
                if (String_Check(s, ArrayList_Get(i, 0, AL)))
                {
                    return true;
                }
            }
            return false;
        }

        public int ArrayList_Name_IndexOf(string s, ArrayList AL, bool b)
        {
            for (int i = 0; i < AL.Count; i++)
            {
                // With b true, a match means s contains the entry's name (s "Rec01" matches name
                // "Rec"). With b false, the name must contain s (name "Rec01" matches s "Rec").
                if (b)
                {
                    if (String_Check(ArrayList_Get(i, (int)SETTING_TASK.NAME, AL), s))
                    {
                        return i;
                    }
                }
                else if (String_Check(s, ArrayList_Get(i, (int)SETTING_TASK.NAME, AL)))
                {
                    return i;
                }
            }
            return -1;
        }

        public bool ArrayList_FriioTask_IndexOf(string TaskName, ArrayList AL)
        {
            for (int i = 0; i < AL.Count; i++)
            {
                // The name must match exactly here, and the first such entry decides the result.
                // Convert.ToBoolean throws if that field is not "True" or "False" in some letter
                // case.
                if (ArrayList_Get(i, (int)SETTING_TASK.NAME, AL) == TaskName)
                {
                    return Convert.ToBoolean(ArrayList_Get(i, (int)SETTING_TASK.FRIIO_TASK, AL));
                }
            }
            return false;
        }

        public bool ArrayList_FriioTask_IndexOf(int TaskNO, ArrayList AL)
        {
            return Convert.ToBoolean(ArrayList_Get(TaskNO, (int)SETTING_TASK.FRIIO_TASK, AL));
        }
    }
}
