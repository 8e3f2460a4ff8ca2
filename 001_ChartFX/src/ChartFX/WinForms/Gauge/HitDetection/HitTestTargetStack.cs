/*
 * Stack of hit targets kept in CollectionBase's list, with the last item as the top. Nulls and
 * duplicates are refused. Callers use it to find the innermost target that has tooltip text.
 */
using System;
using System.Collections;

namespace ChartFX.WinForms.Gauge.HitDetection
{
	public sealed class HitTestTargetStack : CollectionBase, ICloneable
	{
		#region Ctor and dtor

		internal HitTestTargetStack()
		{
		}

		#endregion

		#region Public Members

		public object Clone()
		{
			HitTestTargetStack container = new HitTestTargetStack();
			// Pushes in list order, so the copy has the same top; the targets themselves are
			// shared, not copied.
			foreach (IHitTestTarget item in List) container.Push(item);
			return container;
		}

		#endregion

		#region accessors

		public IHitTestTarget TopMostNoneEmptyTarget
		{
			get
			{
				// Scans from top to bottom for the first target with a non-empty tooltip; if none
				// has one, the top is returned, or null for an empty stack.
				for (int n = Count - 1; n >= 0; n--)
				{
					IHitTestTarget target = (IHitTestTarget) List[n];
					if (target.ToolTip != string.Empty) return target;
				}
				return Count == 0 ? null : Peek();
			}
		}

		#endregion

		#region stack methods

		/// <summary>
		/// returns the ontop hit target
		/// </summary>
		public IHitTestTarget Peek()
		{
			if (Count == 0) throw new InvalidOperationException("The stack is empty.");
			return (IHitTestTarget) List[Count - 1];
		}

		/// <summary>
		/// Returns and removes the on top hit target
		/// </summary>
		public IHitTestTarget Pop()
		{
			IHitTestTarget target = Peek();
			// Remove deletes the first equal item, which is the top because Push refuses
			// duplicates.
			List.Remove(target);
			return target;
		}

		/// <summary>
		/// Pushs a new target
		/// </summary>
		/// <param name="target">New Target</param>
		public void Push(IHitTestTarget target)
		{
			if (target == null) throw new ArgumentNullException("target");
			if (List.Contains(target)) throw new ArgumentException("The target already exists", "target");
			List.Add(target);
		}

		/// <summary>
		/// sheks weather target exists or not
		/// </summary>
		/// <param name="target">Target</param>
		public bool Contains(IHitTestTarget target)
		{
			return List.Contains(target);
		}

		#endregion
	}
}
