/*
 * Iterates over a sequence of exactly one item. A state counter goes from 0 (before the item) to 1
 * (on the item) to -1 (past the end), and hasNext, next, current and position all read that
 * counter. A null item yields the shared empty iterator in place of an instance. Copies and the
 * reverse iterator start again from the beginning, because a one-item sequence reads the same
 * either way.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;
namespace net.sf.saxon.om
{
	public class SingletonIterator : global::java.lang.Object, SequenceIterator, UnfailingIterator, net.sf.saxon.expr.ReversibleIterator, net.sf.saxon.expr.LastPositionFinder, GroundedIterator, LookaheadIterator
	{
		public static UnfailingIterator makeIterator(Item item)
		{
			if (item == null)
			{
				return EmptyIterator.getInstance();
			}
			return new SingletonIterator(item);
		}
		
		/// <summary>
		/// Iteration state: 0 not started, 1 positioned on the item, -1 exhausted. position()
		/// returns it directly, so the value is -1 after the end.
		/// </summary>
		private int brc;
		
		private Item item;
		
		[LineNumberTable(new byte[]
			{
				159, 
				165, 
				232, 
				57, 
				231, 
				72, 
				103
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private SingletonIterator(Item a)
		{
			brc = 0;
			item = a;
		}
		
		public virtual bool hasNext()
		{
			return brc == 0;
		}
		
		public virtual Item next()
		{
			// The first call returns the item; the second returns null and marks the end; later
			// calls keep returning null.
			if (brc == 0)
			{
				brc = 1;
				return this.item;
			}
			if (brc == 1)
			{
				brc = -1;
				return null;
			}
			return null;
		}
		
		public virtual Item current()
		{
			// Gives the item only while positioned on it, and null both before the first next()
			// and after the end.
			if (brc == 1)
			{
				return this.item;
			}
			return null;
		}
		
		public virtual int position()
		{
			return brc;
		}
		
		public virtual int getLastPosition()
		{
			return 1;
		}
		
		public virtual void close()
		{
		}
		
		[LineNumberTable(92)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual SequenceIterator getAnother()
		{
			// Returns a fresh iterator at the start, whatever the current position of this one.
			return new SingletonIterator(this.item);
		}
		
		[LineNumberTable(96)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual SequenceIterator getReverseIterator()
		{
			return new SingletonIterator(this.item);
		}
		
		public virtual Item getValue()
		{
			return this.item;
		}
		
		[LineNumberTable(new byte[]
			{
				62, 
				112, 
				140
			})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual GroundedValue materialize()
		{
			// Atomic values are returned as the grounded value itself; any other item is wrapped
			// in a SingletonItem.
			if (!(this.item is net.sf.saxon.value.AtomicValue))
			{
				net.sf.saxon.value.SingletonItem.cni();
				return new net.sf.saxon.value.SingletonItem(this.item);
			}
			return (net.sf.saxon.value.AtomicValue)this.item;
		}
		
		public virtual int getProperties()
		{
			return 7;
		}
	}
}
