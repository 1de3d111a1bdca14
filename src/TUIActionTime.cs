/*
 * Records, for each UI action, the DateTime.Now tick count of its latest start, in two
 * index-aligned lists that hold each action at most once. AddAction returns the stamp it stored,
 * and that stamp works as a token. RemoveAction removes the entry only when given the same stamp,
 * so a caller holding an older stamp cannot clear an action that a later AddAction refreshed.
 * ClearAction removes the entry regardless.
 */
using System;
using System.Collections.Generic;

namespace Quest.Tuning.Oracle.Scanner
{
    public class TUIActionTime
    {
        /// <summary>
        /// FUIActions[i] and FTimeStamp[i] describe the same action, so every add and remove must
        /// change both lists at the same index. Actions are found with List.IndexOf, which compares
        /// them with Equals.
        /// </summary>
        private List<TScannerUIActions> FUIActions;
        private List<long> FTimeStamp;

        public TUIActionTime()
        {
            FUIActions = new List<TScannerUIActions>();
            FTimeStamp = new List<long>();
        }

        public long AddAction(TScannerUIActions aAction)
        {
            int tmpIndex = FUIActions.IndexOf(aAction);
            if (tmpIndex >= 0)
            {
                // Re-adding an action overwrites its stamp, which invalidates earlier tokens
                // unless both adds fell in the same tick.
                FTimeStamp[tmpIndex] = DateTime.Now.Ticks;
            }
            else
            {
                FUIActions.Add(aAction);
                FTimeStamp.Add(DateTime.Now.Ticks);
                tmpIndex = FUIActions.IndexOf(aAction);
            }
            return FTimeStamp[tmpIndex];
        }

        public bool RemoveAction(TScannerUIActions aAction, long aTimestamp)
        {
            int tmpIndex = FUIActions.IndexOf(aAction);
            if (tmpIndex >= 0)
            {
                // A stamp that no longer matches means the action was re-added after the caller's
                // AddAction, so the entry is kept and false is returned.
                if (FTimeStamp[tmpIndex] == aTimestamp)
                {
                    FUIActions.RemoveAt(tmpIndex);
                    FTimeStamp.RemoveAt(tmpIndex);
                    return true;
                }
            }
            return false;
        }

        public void ClearAction(TScannerUIActions aAction)
        {
            int tmpIndex = FUIActions.IndexOf(aAction);
            if (tmpIndex >= 0)
            {
                FUIActions.RemoveAt(tmpIndex);
                FTimeStamp.RemoveAt(tmpIndex);
            }
        }

        public Int64 GetActionTimeStamp(TScannerUIActions aAction)
        {
            int tmpIndex = FUIActions.IndexOf(aAction);
            if (tmpIndex >= 0)
            {
                return FTimeStamp[tmpIndex];
            }
            // -1 means the action is not currently recorded.
            return -1;
        }
    }
}
