// Stellvertreter für das ComponentOne-Ribbon: Register, Gruppen, Schaltflächen und Split-Schaltflächen, wie der Designer-Code sie aufbaut
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace C1.Win.C1Ribbon
{
	public abstract class RibbonElement
	{
		private string text = "";
		private string keyTip = "";
		private bool visible = true;

		internal RibbonElement Parent;
		internal C1Ribbon OwnerRibbon;

		internal C1Ribbon Ribbon => OwnerRibbon ?? Parent?.Ribbon;

		public string Name { get; set; } = "";

		public object Tag { get; set; }

		public string Text
		{
			get => text;
			set { text = value ?? ""; Changed(); }
		}

		public string KeyTip
		{
			get => keyTip;
			set => keyTip = value ?? "";
		}

		public bool Visible
		{
			get => visible;
			set { visible = value; Changed(); }
		}

		internal void Changed()
		{
			Ribbon?.RequestRebuild();
		}

		public override string ToString() => GetType().Name + " " + Name;
	}

	public class RibbonCollection<T> : Collection<T> where T : RibbonElement
	{
		private readonly RibbonElement parent;
		private readonly C1Ribbon ribbon;

		internal RibbonCollection(RibbonElement parent, C1Ribbon ribbon)
		{
			this.parent = parent;
			this.ribbon = ribbon;
		}

		public void AddRange(params T[] items)
		{
			foreach (T item in items)
				Add(item);
		}

		protected override void InsertItem(int index, T item)
		{
			if (item == null)
				throw new ArgumentNullException(nameof(item));
			Attach(item);
			base.InsertItem(index, item);
			Changed();
		}

		protected override void SetItem(int index, T item)
		{
			if (item == null)
				throw new ArgumentNullException(nameof(item));
			Detach(this[index]);
			Attach(item);
			base.SetItem(index, item);
			Changed();
		}

		protected override void RemoveItem(int index)
		{
			Detach(this[index]);
			base.RemoveItem(index);
			Changed();
		}

		protected override void ClearItems()
		{
			foreach (T item in this)
				Detach(item);
			base.ClearItems();
			Changed();
		}

		private void Attach(T item)
		{
			item.Parent = parent;
			item.OwnerRibbon = ribbon;
		}

		private static void Detach(T item)
		{
			item.Parent = null;
			item.OwnerRibbon = null;
		}

		private void Changed()
		{
			(ribbon ?? parent?.Ribbon)?.RequestRebuild();
		}
	}

	public class RibbonTab : RibbonElement
	{
		public RibbonTab()
		{
			Groups = new RibbonCollection<RibbonGroup>(this, null);
		}

		public RibbonCollection<RibbonGroup> Groups { get; }
	}

	public class RibbonGroup : RibbonElement
	{
		public RibbonGroup()
		{
			Items = new RibbonCollection<RibbonItem>(this, null);
		}

		public RibbonCollection<RibbonItem> Items { get; }
	}

	public abstract class RibbonItem : RibbonElement
	{
		private bool enabled = true;
		private Image smallImage;
		private Image largeImage;
		private string toolTip = "";

		public event EventHandler Click;

		public bool Enabled
		{
			get => enabled;
			set { enabled = value; Changed(); }
		}

		public Image SmallImage
		{
			get => smallImage;
			set { smallImage = value; Changed(); }
		}

		/// <summary>
		/// LargeImage is stored and triggers a rebuild, but this stub's ribbon only ever displays
		/// SmallImage. The ComponentOne ribbon can show large images on its items.
		/// </summary>
		public Image LargeImage
		{
			get => largeImage;
			set { largeImage = value; Changed(); }
		}

		public string ToolTip
		{
			get => toolTip;
			set { toolTip = value ?? ""; Changed(); }
		}

		public void PerformClick()
		{
			if (enabled)
				OnClick(EventArgs.Empty);
		}

		protected virtual void OnClick(EventArgs e)
		{
			Click?.Invoke(this, e);
		}
	}

	public class RibbonButton : RibbonItem
	{
	}

	public class RibbonSplitButton : RibbonItem
	{
		public RibbonSplitButton()
		{
			Items = new RibbonCollection<RibbonItem>(this, null);
		}

		public RibbonCollection<RibbonItem> Items { get; }
	}

	public class RibbonApplicationMenu : RibbonElement
	{
		public RibbonApplicationMenu()
		{
			Items = new RibbonCollection<RibbonItem>(this, null);
		}

		public RibbonCollection<RibbonItem> Items { get; }
	}
}
