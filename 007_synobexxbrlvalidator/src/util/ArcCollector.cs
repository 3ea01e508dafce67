using java.util;

namespace synobex.xbrl.validator.util
{
	/// <summary>
	/// What ArcsValidator collects below one primary item of a hypercube: the arcs followed,
	/// their types, the collectors of the items reached through them, and the links visited.
	/// </summary>
	public class ArcCollector : java.lang.Object
	{
		private string primaryItem;

		private ArrayList arcs = new ArrayList();

		private ArrayList types = new ArrayList();

		private ArrayList children = new ArrayList();

		private ArrayList links = new ArrayList();

		public virtual void SetPrimaryItem(string primaryItem)
		{
			this.primaryItem = primaryItem;
		}

		public virtual string GetPrimaryItem()
		{
			return this.primaryItem;
		}

		public virtual ArrayList GetArcs()
		{
			return this.arcs;
		}

		public virtual ArrayList GetTypes()
		{
			return this.types;
		}

		public virtual ArrayList GetChildren()
		{
			return this.children;
		}

		public virtual ArrayList GetLinks()
		{
			return this.links;
		}
	}
}
