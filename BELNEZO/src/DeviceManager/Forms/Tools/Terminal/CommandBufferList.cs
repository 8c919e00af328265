/*
 * Holds terminal command buffers ordered by their input and output start positions. It finds the
 * buffer that covers a character index, and removes buffers while shifting the start positions of
 * later buffers so they stay consistent with the shortened text.
 */
using System.Collections.Generic;

namespace BELNEZO.DeviceManager.Forms.Tools.Terminal
{
    public class CommandBufferList : List<CommandBuffer>
    {
        /// <summary>
        /// Assumes the buffers are in ascending InputLineFirshChar order. Returns the exact match
        /// if there is one. Otherwise it returns the buffer whose start precedes the index, or the
        /// last buffer if the index lies past it. It returns null for an empty list or for an index
        /// before the first start. Example with starts 0, 10, 20: index 15 yields the buffer at 10,
        /// and index 25 yields the one at 20.
        /// </summary>
        public CommandBuffer GetItemByInputFirstLineCharIndex(int firstCharIndex)
        {
            CommandBuffer item = null;

            for (int i = 0; i < Count; i++)
            {
                CommandBuffer prev = (i == 0 ? null : this[i - 1]);
                CommandBuffer current = this[i];
                CommandBuffer next = (i == Count - 1 ? null : this[i + 1]);

                if (current.InputLineFirshChar == firstCharIndex)
                {
                    item = current;
                    break;
                }
                else if ((prev != null) &&
                    (prev.InputLineFirshChar <= firstCharIndex) &&
                    (firstCharIndex < current.InputLineFirshChar))
                {
                    item = prev;
                    break;
                }
                else if ((next == null) &&
                    (current.InputLineFirshChar < firstCharIndex))
                {
                    item = current;
                    break;
                }
            }

            return item;
        }

        public new void RemoveRange(int index, int count)
        {
            // Removing the whole list (count >= Count) is ignored, as is an out-of-range index.
            if ((index < 0) || (index >= Count) || (count >= Count))
            {
                return;
            }

            if (index + count >= Count)
            {
                base.RemoveRange(index, Count - index);
                return;
            }

            int inputIndexOffset;
            int outputIndexOffset;

            // Later items move down by the span removed. For starts 0, 10, 25, 40,
            // RemoveRange(1,2) gives an offset of 40-10=30, so 40 becomes 10. From index 0, the
            // first survivor becomes 0.
            if (index == 0)
            {
                inputIndexOffset = this[index + count].InputLineFirshChar;
                outputIndexOffset = this[index + count].OutputLineFirshChar;
            }
            else
            {
                inputIndexOffset = this[index + count].InputLineFirshChar - this[index].InputLineFirshChar;
                outputIndexOffset = this[index + count].OutputLineFirshChar - this[index].OutputLineFirshChar;
            }

            base.RemoveRange(index, count);

            for (int i = index; i < Count; i++)
            {
                CommandBuffer item = this[i];
                item.InputLineFirshChar = item.InputLineFirshChar - inputIndexOffset;
                item.OutputLineFirshChar = item.OutputLineFirshChar - outputIndexOffset;
            }
        }
    }
}
