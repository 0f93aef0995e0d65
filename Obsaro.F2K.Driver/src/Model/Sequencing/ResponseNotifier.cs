/*
 * Lets code ask to be called back when the instrument answers a particular complete request.
 * AddCompleteRequest stores a callback under the next completion code, counting up from 0, and
 * adds a CompleteRequest marked DoNotUseForSequencing so that Sequence.SendPacket leaves that code
 * alone. Sequence.ReceiveOutput calls Notify for such codes as replies arrive. All state is static
 * and guarded by one lock; Reset discards the pending callbacks, and the next request starts again
 * from code 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Messages;

namespace Obsaro.F2K.Driver.Model.Sequencing
{
    static class ResponseNotifier
    {
        internal delegate void ResponseDelegate(object arg);

        static readonly object Lock = new object();

        static volatile Dictionary<UInt16, Tuple<ResponseDelegate, object>> _items;
        static volatile UInt16 _completionCode;

        internal static bool IsActive { get; private set; }

        /// <summary>
        /// The request goes through Sequence.AddMessage, so it lands in p's current packet, and
        /// that packet is returned.
        /// </summary>
        public static Packet AddCompleteRequest(Sequence p, ELogicalNames to, ResponseDelegate d, object arg)
        {
            lock (Lock)
            {
                if (_items == null)
                {
                    _items = new Dictionary<UInt16, Tuple<ResponseDelegate, object>>();
                    _completionCode = 0;
                    IsActive = true;
                }

                _items.Add(_completionCode, new Tuple<ResponseDelegate, object>(d, arg));

                Message<CompleteRequest> m = new Message<Messages.CompleteRequest>(to);
                m.Data.CompletionCode = _completionCode++;
                m.Data.DoNotUseForSequencing = true;

                return p.AddMessage(m);
            }
        }

        /// <summary>
        /// Returns true whenever the code is registered. The callback runs while the lock is held
        /// and its entry is then removed, so a later Notify for the same code returns false. An
        /// entry with a null callback is kept.
        /// </summary>
        internal static bool Notify(UInt16 completionCode)
        {
            lock (Lock)
            {
                if (_items != null)
                {
                    if (_items.ContainsKey(completionCode))
                    {
                        Tuple<ResponseDelegate, object> item = _items[completionCode];

                        if (item.Item1 != null)
                        {
                            TraceHelper.Trace("ReceiveOutput", "Received: {0} {1}", "Trigger notification", completionCode);
                            item.Item1(item.Item2);
                            _items.Remove(completionCode);
                        }

                        if (!_items.Any())
                        {
                           IsActive = false;
                        }

                        return true;
                    }
                }

                return false;
            }
        }

        public static void Reset()
        {
            lock (Lock)
            {
                _items = null;
                IsActive = false;
            }
        }
    }
}
