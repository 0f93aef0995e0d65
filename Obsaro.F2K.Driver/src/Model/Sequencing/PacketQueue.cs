/*
 * Moves every packet of another queue, in order, to the end of this one, leaving the other queue
 * empty, and returns the last packet moved, or null when there was none.
 */
using System.Collections.Generic;

namespace Obsaro.F2K.Driver.Model.Sequencing
{
    class PacketQueue : Queue<Packet>
    {
        internal Packet Add(PacketQueue queue)
        {
            Packet value = null;

            if (queue != null)
            {
                if (queue.Count > 0)
                {
                    while (queue.Count > 0)
                    {
                        value = queue.Dequeue();
                        Enqueue(value);
                    }
                }
            }

            return value;
        }
    }
}
