/*
 * Keeps a counter that callers set, decrement and read under a lock on the instance, plus a
 * success flag and message that start as true and empty and change once setfalse records a
 * failure.
 */
namespace Calmebex.PosUI.Entity
{
    public class DownEventCount
    {
        private int count = 0;
        private string ExMess = "";
        private bool isSuccess = true;

        public DownEventCount()
        {

        }
        public void setfalse(string mess)
        {
            this.isSuccess = false;
            this.ExMess = mess;
        }
        public bool getSuccess()
        {
            return this.isSuccess;
        }

        public string getMessage()
        {
            return this.ExMess;
        }

        public void setValue(int value)
        {
            lock (this)
            {
                count = value;
            }
        }

        public void reduceValue()
        {
            lock (this)
            {
                // Decrementing stops at zero, so extra calls leave the count at 0 instead of
                // making it negative.
                if (count > 0)
                {
                    count = count - 1;
                }
            }
        }

        public int GetValue()
        {
            lock (this)
            {
                return count;
            }
        }
    }
}
