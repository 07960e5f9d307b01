/*
 * Screen logic for one window. Assigning Document captures the window and two named graphic
 * objects, and static helpers forward size, position, title and commands to that window. Two
 * screen-tag slots can be swapped by name, and each swap raises a changing event and then a
 * changed event. A generated function logs off the current user once system inactivity exceeds the
 * iInactiveSec value, and each generated function has a GetTags/GetScreenTags pair that lists the
 * tag properties it reads.
 */
namespace SmartView.CustomLogic
{
	using System;
	using System.Linq;
	using System.Data;
	using PHIFunctionLibrary.Libs;
	using Kernel.Logic;
	using Kernel.Tag;
	using LanguageEditor;
	using Graphics;
	using Graphics.Objects;
	using Graphics.Objects.ScriptObjects;

	public class CfrTpl01 : IDocumentLogic, IDisposable
	{
		/// <summary>
		/// Write-only. Assigning it stores the window and casts the objects found under the names
		/// "Label1" and "Button10". Because m_oWindow is static, every instance shares the window
		/// from the last assignment.
		/// </summary>
		public IGDocumentWrapper Document
		{
			set
			{
				m_oWindow = value.getWindow();
				m_Label1 = (ILabel) value.getScriptGraphicObjectByName("Label1");
				m_Button10 = (IButton) value.getScriptGraphicObjectByName("Button10");
			}
		} 

		/// <summary>
		/// These static members only forward to m_oWindow, so they work only after Document is set
		/// and before Dispose clears it.
		/// </summary>
		private static IGWindow Window {get{return m_oWindow;}}
		private static double Width {get{return m_oWindow.Width;} set{ m_oWindow.Width = value;}}
		private static double Height {get{return m_oWindow.Height;} set{ m_oWindow.Height = value;}}
		private static double Left {get{return m_oWindow.Left;} set{ m_oWindow.Left = value;}}
		private static double Top {get{return m_oWindow.Top;} set{ m_oWindow.Top = value;}}
		private static string Title {get{return m_oWindow.Title;} set{ m_oWindow.Title = value;}}

		private static void Maximize()
		{
			m_oWindow.Maximize();
		}

		private static void Minimize()
		{
			m_oWindow.Minimize();
		}

		private static void Restore()
		{
			m_oWindow.Restore();
		}

		private static void Close()
		{
			m_oWindow.Close();
		}

		private static void Print(string title)
		{
			m_oWindow.Print(title);
		}

		private ILabel Label1 {get{ return m_Label1;}}
		private IButton Button10 {get{ return m_Button10;}}

		private ScriptTagWrapper iTrigger
		{
			get {return m_iTrigger;}
			set
			{
				// The swap is keyed on _Name. Assigning a tag with the same name changes nothing
				// and raises no events. The field starts as ScriptTagWrapper.Default, so the first
				// comparison has a value to read.
				if (m_iTrigger._Name != value._Name)
				{
					OnScreenTagChanging("iTrigger");
					m_iTrigger = value;
					OnScreenTagChanged("iTrigger");
				}
			}
		}

		private ScriptTagWrapper iInactiveSec
		{
			get {return m_iInactiveSec;}
			set
			{
				if (m_iInactiveSec._Name != value._Name)
				{
					OnScreenTagChanging("iInactiveSec");
					m_iInactiveSec = value;
					OnScreenTagChanged("iInactiveSec");
				}
			}
		}

		public void setScreenTag(string varName, ScriptTagWrapper tag)
		{	
			// Matching ignores case because of ToUpper. Unknown names are silently ignored.
			switch(varName.ToUpper())
			{
				case "ITRIGGER" : iTrigger = tag;
									break;
				case "IINACTIVESEC" : iInactiveSec = tag;
									break;
			}
		}

		public ScriptTagWrapper getScreenTag(string varName)
		{
			switch (varName.ToUpper())
			{
				case "ITRIGGER" : return iTrigger;
				case "IINACTIVESEC" : return iInactiveSec;
				default : return null;
			}
		}
		
		/// <summary>
		/// Example: "#iTrigger.Value" splits into "#iTrigger" and "Value". The "#" is stripped, and
		/// the slot's _Name, say "Area/Tank1", is cut to "Tank1". "Tank1.Value" is then passed on.
		/// For an unknown slot, getScreenTag returns null, and the exception from reading _Name is
		/// caught so the method returns null.
		/// </summary>
		public object getScreenTagValue(string screenTagExpr)
		{
			try
			{
				string[] expressionParts = new string[] { screenTagExpr };
				if (screenTagExpr.Contains('.'))
				{
					expressionParts = screenTagExpr.Split('.');
				}

				string varValue = getScreenTag(expressionParts[0].Replace("#", ""))._Name.Split('/').Last();
				if (expressionParts.Length > 1)
				{
					for (int i = 1; i < expressionParts.Length; i++)
					{
						varValue = varValue + "." + expressionParts[i];
					}
				}
				return ScreenTagItem.NormalizeRuntimeCall(varValue);
			}
			catch
			{}
			return null;
		}
		
		public event ScreenTagChangingHandler ScreenTagChanging;
		/// <summary>
		/// Any existing subscription with the same method and target is removed before adding, so
		/// repeated registration never stacks duplicates.
		/// </summary>
		public void RegisterOnScreenTagChanging(ScreenTagChangingHandler handler)
		{
			if (ScreenTagChanging == null)
			{	
				ScreenTagChanging += handler;
			}
			else 
			{
				UnregisterOnScreenTagChanging(handler);
				ScreenTagChanging += handler;
			}
		}
		public void UnregisterOnScreenTagChanging(ScreenTagChangingHandler handler)
		{
			if (ScreenTagChanging != null)
			{
				// GetInvocationList returns a separate array, so removing delegates inside the
				// loop is allowed. Delegates are matched by Method and Target, not by delegate
				// identity.
				foreach (Delegate func in ScreenTagChanging.GetInvocationList())
				{
					if (func.Method == handler.Method && func.Target == handler.Target)
					{	
						ScreenTagChanging -= (ScreenTagChangingHandler) func;
					}
				}
			}
		}
		private void OnScreenTagChanging(string screenTag)
		{
			if (ScreenTagChanging != null)
			{
				ScreenTagChanging(screenTag);
			}
		}
		
		public event ScreenTagChangedHandler ScreenTagChanged;
		/// <summary>
		/// Same once-only registration rule as RegisterOnScreenTagChanging.
		/// </summary>
		public void RegisterOnScreenTagChanged(ScreenTagChangedHandler handler)
		{
			if (ScreenTagChanged == null)
			{	
				ScreenTagChanged += handler;
			}
			else 
			{
				UnregisterOnScreenTagChanged(handler);
				ScreenTagChanged += handler;
			}
		}
		public void UnregisterOnScreenTagChanged(ScreenTagChangedHandler handler)
		{
			if (ScreenTagChanged != null)
			{
				foreach (Delegate func in ScreenTagChanged.GetInvocationList())
				{
					if (func.Method == handler.Method && func.Target == handler.Target)
					{	
						ScreenTagChanged -= (ScreenTagChangedHandler) func;
					}
				}
			}
		}
		private void OnScreenTagChanged(string screenTag)
		{
			if (ScreenTagChanged != null)
			{
				ScreenTagChanged(screenTag);
			}
		}

		/// <summary>
		/// Clearing the static m_oWindow affects every instance, not just this one.
		/// </summary>
		public void Dispose()
		{	
			if (Label1 != null){ Label1.Dispose();}
			if (Button10 != null){ Button10.Dispose();}
			m_oWindow = null;
		}
		
		private ScriptTagWrapper m_iTrigger = ScriptTagWrapper.Default;
		private ScriptTagWrapper m_iInactiveSec = ScriptTagWrapper.Default;
		private static IGWindow m_oWindow;
		private static bool IsRunningWeb = false;
		private ILabel m_Label1;
		private IButton m_Button10;

		/// <summary>
		/// Runs only when INACTIVETIME exceeds the slot's value (for example 301 against 300).
		/// After a pause, it logs off only if CURRENTUSER differs from the label text. The user and
		/// profile are read before Logoff so the event text names the user being logged off.
		/// Finally the label is set to "guest".
		/// </summary>
		public void Func____e1e8f3aa_d3b7_4280_bf0f_6edc5dae8385(ILogicalUnit sender)
		{
			if (ViewerTagManager.GetTagProperty("INACTIVETIME;0", true).ValueScript > iInactiveSec.Value)
			{
				SVApplications.Sleep(400);
				if (ViewerTagManager.GetTagProperty("CURRENTUSER;0", true).ValueScript != (ScriptVar) Label1.Text)
				{
					string LogoffUser = (string) ViewerTagManager.GetTagProperty("CURRENTUSER;0", true).ValueScript;
					string Profile = (string) ViewerTagManager.GetTagProperty("CURRENTUSERPROFILE;0", true).ValueScript;
					SVApplications.Sleep(200);
					SVEvent.Send("Security", "Inactive Time Logoff: " + LogoffUser + " - Profile: " + Profile);
					SVSecurity.Logoff();
					SVEvent.Send("Security", "Login: Default User: Guest");
					Label1.Text = "guest";
				}
			}
		}

		/// <summary>
		/// The order of the slots is fixed. If a lookup throws, the later slots stay null and the
		/// partly filled array is still returned.
		/// </summary>
		public ITagProperty[] GetTagse1e8f3aa_d3b7_4280_bf0f_6edc5dae8385()
		{
			ITagProperty[] Dynamic_Tag_Var_For_Script = new ITagProperty[3];
			try
			{
				Dynamic_Tag_Var_For_Script[0] = ViewerTagManager.GetTagProperty("INACTIVETIME;0", true);
				Dynamic_Tag_Var_For_Script[1] = ViewerTagManager.GetTagProperty("CURRENTUSER;0", true);
				Dynamic_Tag_Var_For_Script[2] = ViewerTagManager.GetTagProperty("CURRENTUSERPROFILE;0", true);
			}
			catch (Exception)
			{
			}
			return Dynamic_Tag_Var_For_Script;
		}

		/// <summary>
		/// If the subscribed property cannot be read, the single slot stays null.
		/// </summary>
		public ITagProperty[] GetScreenTagse1e8f3aa_d3b7_4280_bf0f_6edc5dae8385()
		{
			ITagProperty[] Dynamic_Tag_Var_For_Script = new ITagProperty[1];
			try
			{
				Dynamic_Tag_Var_For_Script[0] = iInactiveSec.GetSubscribedProperty(0);
			}
			catch (Exception)
			{
			}
			return Dynamic_Tag_Var_For_Script;
		}

		/// <summary>
		/// Returns whatever LanguageRuntime yields for the key. It reads no tags, so its GetTags
		/// and GetScreenTags methods return empty arrays.
		/// </summary>
		public Object Func____509ee60a_b75d_4d00_8516_236849049546(ITagProperty[] Dynamic_Tag_Var_For_Script)
		{
			return LanguageRuntime.GetValue("CFR System Security");
		}

		public ITagProperty[] GetTags509ee60a_b75d_4d00_8516_236849049546()
		{
			return new ITagProperty[0];
		}

		public ITagProperty[] GetScreenTags509ee60a_b75d_4d00_8516_236849049546()
		{
			return new ITagProperty[0];
		}

		public Object Func____730c19fd_6345_41a3_8763_ff417e80b292(ITagProperty[] Dynamic_Tag_Var_For_Script)
		{
			return LanguageRuntime.GetValue("Button");
		}

		public ITagProperty[] GetTags730c19fd_6345_41a3_8763_ff417e80b292()
		{
			return new ITagProperty[0];
		}

		public ITagProperty[] GetScreenTags730c19fd_6345_41a3_8763_ff417e80b292()
		{
			return new ITagProperty[0];
		}

		/// <summary>
		/// Passes "Startup" to the run-service client helper when the screen starts.
		/// </summary>
		public void Startup(ILogicalUnit sender)
		{
			Kernel.AppClient.RunServiceClientHelper.RunServiceClient("Startup");
		}
	}
}
