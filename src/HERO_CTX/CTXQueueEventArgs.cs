/*
 * Event argument types for CTXQueue. One carries an added, removed or modified element with its
 * index. One lets an ElementAdding handler take over a new element. One carries an element
 * rejected by the exclusion list.
 */
using System;

namespace HERO_CTX
{
	public class CTXQueueElementGenericChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Stays -1 unless set; CTXQueue also passes -1 for removed elements.
		/// </summary>
		private int _QueueElementIndex = -1;
		private CTXQueueElement _QueueElement;
		private E_CTXQueueElementChangedTypes _ChangedType;

		public CTXQueueElementGenericChangedEventArgs()
		{ }

		public CTXQueueElementGenericChangedEventArgs(E_CTXQueueElementChangedTypes pChangedType, CTXQueueElement pQueueElement, int pQueueElementIndex)
		{
			_QueueElement = pQueueElement;
			_QueueElementIndex = pQueueElementIndex;
			_ChangedType = pChangedType;
		}

		public CTXQueueElement QueueElement
		{
			get { return _QueueElement; }
			set { _QueueElement = value; }
		}

		public int QueueElementIndex
		{
			get { return _QueueElementIndex; }
			set { _QueueElementIndex = value; }
		}

		public E_CTXQueueElementChangedTypes ChangedType
		{
			get { return _ChangedType; }
			set { _ChangedType = value; }
		}
	}


	public class CTXQueueElementAddingEventArgs : EventArgs
	{
		private CTXQueueElement _QueueElement;
		/// <summary>
		/// Starts false; a handler that sets it true keeps CTXQueue.Enqueue from adding the
		/// element.
		/// </summary>
		private bool _Handled = false;

		public CTXQueueElementAddingEventArgs()
		{ }

		public CTXQueueElementAddingEventArgs(CTXQueueElement pQueueElement)
		{
			_QueueElement = pQueueElement;
		}

		public CTXQueueElement QueueElement
		{
			get { return _QueueElement; }
			set { _QueueElement = value; }
		}

		public bool Handled
		{
			get { return _Handled; }
			set { _Handled = value; }
		}
	}


	public class CTXQueueElementExcludedEventArgs : EventArgs
	{
        /// <summary>
        /// The element whose formula matched the exclusion list; it is not in the queue.
        /// </summary>
        private CTXQueueElement _QueueElement;

		public CTXQueueElementExcludedEventArgs()
		{ }

		public CTXQueueElementExcludedEventArgs(CTXQueueElement pQueueElement)
		{
			_QueueElement = pQueueElement;
		}

        public CTXQueueElement QueueElement
        {
            get { return _QueueElement; }
            set { _QueueElement = value; }
        }
    }

}
