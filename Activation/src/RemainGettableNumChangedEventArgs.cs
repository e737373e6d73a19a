/*
 * Event data holding the remaining fetch count before and after a change, as public fields filled
 * by the constructor.
 */
using System;

namespace Activation
{
    public class RemainGettableNumChangedEventArgs : EventArgs
    {
        public Int32 prevNum;
        public Int32 curNum;

        public RemainGettableNumChangedEventArgs(Int32 prevNum, Int32 curNum)
        {
            this.prevNum = prevNum;
            this.curNum = curNum;
        }
    }
}
