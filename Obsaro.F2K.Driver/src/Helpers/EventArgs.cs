/*
 * Wraps one read-only value of any type, set once at construction, as event data.
 */
namespace Obsaro.F2K.Driver.Helpers {
    using System;

    public class EventArgs<T> : EventArgs
    {
        private readonly T m_value;
        public EventArgs(T value) {
            m_value = value;
        }

        public T Value {
            get { return m_value; }
        }
    }
}
