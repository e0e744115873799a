using System.Collections.Generic;
using Core;
using Resources;

namespace App.Toolkit
{
	/// <summary>
	/// Creates and keeps the workspaces of the GUI (Workspace calls it its PanelHost). A
	/// workspace created while a screen builds belongs to that screen.
	/// </summary>
	public class ViewFactory
	{
		public GuiManager Manager;

		public List<Workspace> Workspaces = new List<Workspace>();

		public ViewFactory(GuiManager manager)
		{
			Manager = manager;
		}

		/// <summary>
		/// A new workspace under a name, kept in Workspaces.
		/// </summary>
		public Workspace A(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				Log.Error(StringTable.PanelNameEmpty());
				return null;
			}
			Workspace workspace = new Workspace(Manager, name, this);
			Workspaces.Add(workspace);
			Manager.OnWorkspaceCreated(workspace);
			return workspace;
		}

		public Workspace CreateWorkspace(string name) { return A(name); }

		public GuiManager Xr { get { return Manager; } }

		public Workspace a(string name) { return Find(name); }

		public bool RemoveWorkspace(string name) { return Remove(Find(name)); }

		public bool Remove(Workspace workspace)
		{
			if (workspace == null)
				return false;
			workspace.ClearPanels();
			return Workspaces.Remove(workspace);
		}

		public Workspace Find(string name)
		{
			foreach (Workspace workspace in Workspaces)
			{
				if (workspace.Title == name)
					return workspace;
			}
			return null;
		}
	}
}
