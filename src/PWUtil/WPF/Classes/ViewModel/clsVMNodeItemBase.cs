/*
 * Narrows the non-generic node base to T for children, parent and child removal.
 */
using System.Collections.Generic;
using System.Linq;

using PWID.Interfaces;

namespace PWUtil.WPF.Classes.ViewModel
{
	public class clsVMNodeItemBase<T> : clsVMNodeItemBase where T: clsVMNodeItemBase
	{
		public clsVMNodeItemBase(IQuaneVelProjectNode projectnode, int level, T parent) : base(projectnode, level, parent) {
		}

		public new IList<T> ChildList
		{
			get
			{
				// ToList builds a fresh copy on each read, so changing it leaves the base children
				// unchanged.
				return base.ChildList.Cast<T>().ToList();
			}
		}

		public new T Parent
		{
			get
			{
				return base.Parent as T;
			}
		}

		public void RemoveChild(T child)
		{
			base.RemoveChild(child);
		}

	}
}
