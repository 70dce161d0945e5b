using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Runtime.InteropServices;

namespace AutoCamLink
{
	public unsafe partial class ACResource : IDisposable
	{
		// The library containing resources, i.e customized bitmaps, etc
		private IntPtr m_hInstResource;

		// The C# resource manager
		private ResourceManager m_resourceManager;

		// Textures cached as bitmaps
		private Bitmap[] m_textureBitmaps;

		// Texture models
		private int[] m_GLModels;

		// cursors
		private Cursor[] m_cursors;

		/// <summary>
		/// Each value is an HGlobal buffer owned by this instance. It is freed when its id is
		/// overridden again, or in Cleanup.
		/// </summary>
		private readonly Dictionary<eStringID_t, IntPtr> m_overriddenStrings = new Dictionary<eStringID_t, IntPtr>();

		/// <summary>
		/// Created on the first GetInstance call.
		/// </summary>
		private static ACResource gInstance = null;

		private ACResource()
		{
			InitCursorNames();
			InitTextureNames();
			InitModelNames();

			// Opens existing resource dlls
			LoadResourceLibrary();

			m_resourceManager = new ResourceManager("ACLink.Icons", GetType().Assembly);
			System.GC.KeepAlive(this);
		}


		protected virtual void Dispose([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			Cleanup();
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
			System.GC.KeepAlive(this);
		}

		public static ACResource GetInstance()
		{
			if (gInstance == null)
			{
				gInstance = new ACResource();
			}
			return gInstance;
		}

		private void FreeResourceLibrary()
		{
			// Resetting to zero makes a repeated call do nothing.
			if (m_hInstResource.ToPointer() != null)
			{
				Module1.FreeLibrary((HINSTANCE__*)m_hInstResource.ToPointer());
				m_hInstResource = IntPtr.Zero;
			}
		}

		// One cursor per engine cursor id; no cursor resources ship, so none is loaded.
		private void InitCursorNames()
		{
			m_cursors = new Cursor[Enum.GetValues(typeof(eCursorID_t)).Length];
		}

		// One texture per navigation bar item tag (the items' texture ids index it).
		private void InitTextureNames()
		{
			m_textureBitmaps = new Bitmap[Enum.GetValues(typeof(NavigationBar.eNavBarItems_t)).Length];
		}

		// One GL model, the ViewCube's, not built yet.
		private void InitModelNames()
		{
			m_GLModels = new int[1];
		}

		// No resource library ships: it stays unloaded.
		private void LoadResourceLibrary()
		{
			m_hInstResource = IntPtr.Zero;
		}

		private void Cleanup()
		{
			FreeResourceLibrary();
			// Frees every override buffer before the map is cleared, so none is left allocated.
			foreach (IntPtr text in m_overriddenStrings.Values)
			{
				Marshal.FreeHGlobal(text);
			}
			m_overriddenStrings.Clear();
			foreach (Cursor cursor in m_cursors)
			{
				cursor?.Dispose();
			}
			foreach (Bitmap bitmap in m_textureBitmaps)
			{
				bitmap?.Dispose();
			}
			m_resourceManager.ReleaseAllResources();
		}

		// The engine's string lookup: the text that overrides idString, else null.
		internal static string GetOverriddenString(eStringID_t idString)
		{
			IntPtr text;
			// Returns null when no instance exists yet or the id has no override.
			return gInstance != null && gInstance.m_overriddenStrings.TryGetValue(idString, out text) ? Marshal.PtrToStringAuto(text) : null;
		}

		public void SetManagedString(eStringID_t idString, string stringName)
		{
			IntPtr old;
			if (m_overriddenStrings.TryGetValue(idString, out old))
			{
				// Frees the previous buffer before the entry is replaced, so a repeated id does
				// not leak.
				Marshal.FreeHGlobal(old);
			}
			// The Auto allocation here must pair with the PtrToStringAuto read in
			// GetOverriddenString.
			m_overriddenStrings[idString] = Marshal.StringToHGlobalAuto(stringName);
			System.GC.KeepAlive(this);
			return;
		}
	}
}
