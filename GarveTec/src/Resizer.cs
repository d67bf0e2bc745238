/*
 * Scales a Windows Forms form and its nested controls to the current screen size, orientation and
 * text direction, using attributes read from XML layout and style files. A ResizeAllComponents
 * call gathers every named control into oggettiForm and gives each one its logger, language,
 * style, movable and keyboard settings. It then applies attributes in layers: the orientation file
 * by form type and by form name, then the style file by control type, by form type and by form
 * name, so later layers overwrite earlier ones. After that it sizes the form, scales the controls
 * and fonts, and lays out groups of concatenated buttons. A dictionary keyed by form, control and
 * current resolution pins what "dimension" and "location" attributes set, so later passes restore
 * those values instead of scaling them again. ResizeForm(Form) reruns only the orientation layer
 * when the rotation changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using GarveTec.Controls;
using GarveTec.Forms;
using LogTracerPack;
using CheckEmbedded;

namespace GarveTec
{
	//--------------------------------------------------------------------------
	public class Resizer
	{
		#region      Data Members

		/// <summary>
		/// Starting values of current_width and current_height, also exposed through DEFAULT_WIDTH
		/// and DEFAULT_HEIGHT; every constructor overwrites the instance values with the caller's
		/// size.
		/// </summary>
		private const int default_width = 800;
		private const int default_height = 600;

		/// <summary>
		/// May be null: PrintDebugTrace checks for it, and Controls_SetLogger hands it unchanged to
		/// every ILoggableControl.
		/// </summary>
		private   LogTracer           logTracer;
		/// <summary>
		/// LoadLayoutLandPort_xml picks one of these four paths by screen orientation and
		/// rtlLayout. The seven-argument constructor passes the same landscape path for LTR and
		/// RTL, and the same portrait path for both.
		/// </summary>
		private   String              layout_landport_xml_landscape_ltr = "";
		private   String              layout_landport_xml_landscape_rtl = "";
		private   String              layout_landport_xml_portrait_ltr = "";
		private   String              layout_landport_xml_portrait_rtl = "";
		/// <summary>
		/// Folder passed to every IRestyleControl call, both at setup and when style attributes are
		/// applied.
		/// </summary>
		private   String              path_images = "";
		/// <summary>
		/// Null when the constructor could not load the file. Lookups still work, because
		/// LoadSubSection catches the failure and returns an empty document, so no style attribute
		/// is applied.
		/// </summary>
		private   XmlDocument         style_file_xml;
		private   String              lang = "it-IT";
		/// <summary>
		/// Chooses the RTL layout files and flips the direction in which concatenated buttons
		/// advance.
		/// </summary>
		private   bool                 rtlLayout;

		/// <summary>
		/// Name-to-control map of the last form handled by ResizeAllComponents or ResizeForm(Form).
		/// It is replaced, not merged, on each call, and every Controls_Set* and Sistema* method
		/// iterates it, so they act on that form only.
		/// </summary>
		private Dictionary<String, Object> oggettiForm = new Dictionary<String, Object>();
		/// <summary>
		/// Queried for IsAxone4, isEmbedded and isEmbeddedNotAxone4, which are passed as flags to
		/// controls.
		/// </summary>
		private   CheckEmbedded.CheckEmbedded checkEmbedded = new CheckEmbedded.CheckEmbedded();

		private Dictionary<String, float> position_dim_object = new Dictionary<string, float>();
		/// <summary>
		/// Target resolution for every scale factor, and part of every key in the saved-layout
		/// dictionary. Entries saved at one resolution are therefore not found after it changes.
		/// </summary>
		private int current_width = default_width;
		private int current_height = default_height;

		#endregion

		#region      Properties

		/// <summary>
		/// The setter only stores the value; nothing is rescaled until the next ResizeAllComponents
		/// or ResizeForm call.
		/// </summary>
		public int Current_Width
		{
			get
			{
				return current_width;
			}
			set
			{
				current_width = value;
			}
		}

		public int Current_Height
		{
			get
			{
				return current_height;
			}
			set
			{
				current_height = value;
			}
		}

		/// <summary>
		/// Builds a new Size from the two fields on each read.
		/// </summary>
		public Size Current_Size
		{
			get
			{
				return new Size(current_width, current_height);
			}
		}

		public static int DEFAULT_WIDTH
		{
			get
			{
				return default_width;
			}
		}

		public static int DEFAULT_HEIGHT
		{
			get
			{
				return default_height;
			}
		}

		#endregion

		#region      Costruttori
		/// <summary>
		/// Same as the seven-argument constructor with no log tracer.
		/// </summary>
		public Resizer(String _style_file_xml_filename,
		               int _current_width,
		               int _current_height,
		               String _layout_landport_xml_landscape,
		               String _layout_landport_xml_portrait,
		               String _path_images)
			: 
		this(_style_file_xml_filename,
		     _current_width,
		     _current_height,
		     _layout_landport_xml_landscape,
		     _layout_landport_xml_portrait,
		     _path_images,
		     null)
		{
		}
		/// <summary>
		/// Uses one landscape file and one portrait file for both text directions, with rtlLayout
		/// false and language "it-IT".
		/// </summary>
		public Resizer(String _style_file_xml_filename,
		               int _current_width,
		               int _current_height,
		               String _layout_landport_xml_landscape,
		               String _layout_landport_xml_portrait,
		               String _path_images,
		               LogTracer _logTracer)
			:
		this(_style_file_xml_filename,
		     _current_width,
		     _current_height,
		     _layout_landport_xml_landscape,
		     _layout_landport_xml_landscape,
		     _layout_landport_xml_portrait,
		     _layout_landport_xml_portrait,
		     _path_images,
		     _logTracer,
		     false,
		     "it-IT"
		    )
		{
		}

		/// <summary>
		/// Stores the settings, loads the style file, then matches the width/height order to the
		/// screen orientation, so later code can compare sizes without checking rotation.
		/// </summary>
		public Resizer(String style_file_xml_filename,
		               int _current_width,
		               int _current_height,
		               String _layout_landport_xml_landscape_ltr,
		               String _layout_landport_xml_landscape_rtl,
		               String _layout_landport_xml_portrait_ltr,
		               String _layout_landport_xml_portrait_rtl,
		               String _path_images,
		               LogTracer _logTracer,
		               bool _rtlLayout,
		               string _lang)
		{
			logTracer = _logTracer;
			rtlLayout = _rtlLayout;
			lang = _lang;
			current_width = _current_width;
			current_height = _current_height;
			position_dim_object = new System.Collections.Generic.Dictionary<string, float>();
			// Each new Resizer starts with an empty saved-layout dictionary.
			ISizedControl_ResizeControl_position_dim_object_Clear();

			layout_landport_xml_landscape_ltr = _layout_landport_xml_landscape_ltr;
			layout_landport_xml_landscape_rtl = _layout_landport_xml_landscape_rtl;
			layout_landport_xml_portrait_ltr = _layout_landport_xml_portrait_ltr;
			layout_landport_xml_portrait_rtl = _layout_landport_xml_portrait_rtl;
			path_images = _path_images;

			try
			{
				style_file_xml = new XmlDocument();
				// Any load error, such as a missing file or malformed XML, is caught below;
				// construction continues without styles.
				style_file_xml.Load(style_file_xml_filename);
			}
			catch
			{
				style_file_xml = null;
			}

			//Caso: orientamento screen landscape ma dimensione portrait 600X800
			if (Monitor.IsScreenLandscape() && current_width < current_height)
			{
				// A landscape screen given a portrait size swaps it: 600x800 becomes 800x600. The
				// return then ends the constructor.
				int temp = current_width;
				current_width = current_height;
				current_height = temp;
				return;
			}

			//Caso: orientamento screen portrait ma dimensione landscape 800X600
			if (Monitor.IsScreenPortrait() && current_height < current_width)
			{
				// A portrait screen given a landscape size swaps it the other way: 800x600 becomes
				// 600x800.
				int temp = current_height;
				current_height = current_width;
				current_width = temp;
			}
		}
		#endregion

		#region      Methods

		#region      PrimaInclusione

		//METODO PER PRIMO ADATTAMENTO DI UNA FORM
		public void ResizeAllComponents(Form form)
		{
			// The form acts as its own container for movable controls.
			ResizeAllComponents(form, form);
		}

		//METODO PER PRIMO ADATTAMENTO DI UNA FORM
		public void ResizeAllComponents(Form form, Form form_container)
		{
			// Scaling is on.
			ResizeAllComponents(form, form_container, false);
		}

		//METODO PER PRIMO ADATTAMENTO DI UNA FORM
		public void ResizeAllComponents(Form form, Form form_container, bool no_resize)
		{
			// Drops every saved entry whose key starts with the form name and "_", at any
			// resolution, so this full pass scales the form's controls from their design values.
			ISizedControl_ResizeControl_position_dim_object_ClearForm(form.Name);

			List<Control> controls = Utility.GetListControls(form.Controls);
			this.oggettiForm = CreaListaOggettiFormDictionary(controls);
			// The form is added under its own name after its controls; Add throws
			// ArgumentException if a control already uses that name.
			this.oggettiForm.Add(form.Name, form);

			// These calls iterate oggettiForm, so they must follow its rebuild above; they run
			// before any layout attribute is applied.
			this.Controls_SetLogger();
			this.Controls_SetLocalizeInformation();
			this.Controls_SetRestyleInformation();
			this.Controls_SetMovableInformation(form, form_container);
			this.Controls_SetKeyboardInformation();

			// Read now but applied last, so entries named after this form override every earlier
			// layer.
			XmlDocument style_form_xml = LoadLayoutForm(style_file_xml, form);

			// Factors compare the current size, passed through Utility.GetLandscapeSize, with the
			// base size Utility.Size_800_600; f_min comes from Utility.GetMinRapp on the two.
			Size CurrentSize = new Size(Current_Width, Current_Height);
			Size LandSize = Utility.GetLandscapeSize(CurrentSize);
			Size BaseSize = Utility.Size_800_600;

			float f_W = Utility.Get_Rapp_W(LandSize, BaseSize);
			float f_H = Utility.Get_Rapp_H(LandSize, BaseSize);
			float f_min = Utility.GetMinRapp(f_W, f_H);
			// With no_resize, every factor is 1: attributes are still applied, but sizes,
			// positions and fonts keep their design values.
			if (no_resize)
			{
				f_W = 1;
				f_H = 1;
				f_min = 1;
			}

			// Dialogs use f_min on both axes, so they scale evenly and keep their proportions; a
			// dialog with no_resize stays at 1.
			if (form is ITGR3FormDialog)
			{
				f_W = f_min;
				f_H = f_min;
			}
			
			// The orientation and direction file is reloaded on every call, so a rotation since
			// the last call is picked up.
			XmlDocument style_form_landport_xml = LoadLayoutLandPort_xml();

			XmlDocument style_form_type_landport_xml = LoadLayoutFormType(style_form_landport_xml, form);
			// First layer: the form-type section of the orientation file, with the orientation
			// flag set.
			SistemaFormLayout(form.Name, style_form_type_landport_xml, f_min, f_W, f_H, true, false);
			// Applies the z-order commands of this layer right away, so docking follows them
			// before the next layer.
			this.SistemaFormDockComand(style_form_type_landport_xml);

			XmlDocument style_form_landport_xml2 = LoadLayoutForm(style_form_landport_xml, form);
			// Second layer: the section of the orientation file named after this form.
			SistemaFormLayout(form.Name, style_form_landport_xml2, f_min, f_W, f_H, true, false);
			this.SistemaFormDockComand(style_form_landport_xml2);

			var style_form_controls_style_file_xml = LoadSubSection(style_file_xml, "Controls");
			// Third layer: rules for each control class, matched by the names from
			// GetTipoControlloStyle.
			SistemaFormLayoutControlsType(form.Name, style_form_controls_style_file_xml, f_min, f_W, f_H, false, false);

			XmlDocument style_form_type_xml = LoadLayoutFormType(style_file_xml, form);
			// Fourth and fifth layers: the form-type section, then the form-name section, of the
			// main style file.
			SistemaFormLayout(form.Name, style_form_type_xml, f_min, f_W, f_H, false, false);
			SistemaFormLayout(form.Name, style_form_xml, f_min, f_W, f_H, false, false);

			// The form is sized after all attributes, and before its controls are scaled.
			this.ResizeForm(form, f_min, f_W, f_H, CurrentSize, false);

			// Controls pinned by a "dimension" attribute are restored from the dictionary here;
			// all others are scaled by the factors.
			ISizedControl_ResizeControl_Recursive(form, controls, f_min, f_W, f_H);
			// The compensation pass is skipped for child forms.
			if (!(form is ITGR3FormChild))
			{
				ISizedControl_FixCompensativeControl_Recursive(form, controls);
			}

			// Fonts are scaled by f_min for every control in oggettiForm; ISizedControl instances
			// scale their own fonts.
			SistemaFontSize(f_min);
			// Button groups are laid out after the final sizes are known, because wrapping depends
			// on button and parent sizes; the icons are refreshed last.
			this.ReorderButtonConcat(form);
			this.RefreshEnableIconButton(form);
		}

		//METODO PER PRIMO ADATTAMENTO DI UNA FORM
		public void ResizeAllComponents(Form form, Form form_container, bool no_resize, bool enableMoveOnlyOnAxone4)
		{
			// Same sequence as the three-argument overload. The only difference is that movable
			// settings come from the overload that can restrict movement, using the container's
			// own size.
			ISizedControl_ResizeControl_position_dim_object_ClearForm(form.Name);

			List<Control> controls = Utility.GetListControls(form.Controls);
			this.oggettiForm = CreaListaOggettiFormDictionary(controls);
			this.oggettiForm.Add(form.Name, form);

			this.Controls_SetLogger();
			this.Controls_SetLocalizeInformation();
			this.Controls_SetRestyleInformation();
			this.Controls_SetMovableInformation(form, form_container, enableMoveOnlyOnAxone4);
			this.Controls_SetKeyboardInformation();

			XmlDocument style_form_xml = LoadLayoutForm(style_file_xml, form);

			Size CurrentSize = new Size(Current_Width, Current_Height);
			Size LandSize = Utility.GetLandscapeSize(CurrentSize);
			Size BaseSize = Utility.Size_800_600;

			float f_W = Utility.Get_Rapp_W(LandSize, BaseSize);
			float f_H = Utility.Get_Rapp_H(LandSize, BaseSize);
			float f_min = Utility.GetMinRapp(f_W, f_H);
			if (no_resize)
			{
				f_W = 1;
				f_H = 1;
				f_min = 1;
			}

			if (form is ITGR3FormDialog)
			{
				f_W = f_min;
				f_H = f_min;
			}
			
			XmlDocument style_form_landport_xml = LoadLayoutLandPort_xml();

			XmlDocument style_form_type_landport_xml = LoadLayoutFormType(style_form_landport_xml, form);
			SistemaFormLayout(form.Name, style_form_type_landport_xml, f_min, f_W, f_H, true, false);
			this.SistemaFormDockComand(style_form_type_landport_xml);

			XmlDocument style_form_landport_xml2 = LoadLayoutForm(style_form_landport_xml, form);
			SistemaFormLayout(form.Name, style_form_landport_xml2, f_min, f_W, f_H, true, false);
			this.SistemaFormDockComand(style_form_landport_xml2);

			var style_form_controls_style_file_xml = LoadSubSection(style_file_xml, "Controls");
			SistemaFormLayoutControlsType(form.Name, style_form_controls_style_file_xml, f_min, f_W, f_H, false, false);

			XmlDocument style_form_type_xml = LoadLayoutFormType(style_file_xml, form);
			SistemaFormLayout(form.Name, style_form_type_xml, f_min, f_W, f_H, false, false);
			SistemaFormLayout(form.Name, style_form_xml, f_min, f_W, f_H, false, false);

			this.ResizeForm(form, f_min, f_W, f_H, CurrentSize, false);

			ISizedControl_ResizeControl_Recursive(form, controls, f_min, f_W, f_H);
			if (!(form is ITGR3FormChild))
			{
				ISizedControl_FixCompensativeControl_Recursive(form, controls);
			}

			SistemaFontSize(f_min);
			this.ReorderButtonConcat(form);
			this.RefreshEnableIconButton(form);
		}

		public void ResizeAllComponents_NoSize(Form form)
		{
			// Same as ResizeAllComponents with every factor set to 1.
			this.ResizeAllComponents(form, form, true);
		}

		public void ResizeAllComponents_NoSize(Form form, Form form_container)
		{
			this.ResizeAllComponents(form, form_container, true);
		}

		#endregion

		#region      InclusioniSingole
		/// <summary>
		/// Each IRestyleControl gets the IsAxone4 flag and the image folder.
		/// </summary>
		public void Controls_SetRestyleInformation()
		{
			foreach (KeyValuePair<String, Object> curOggetto in this.oggettiForm)
			{
				if (curOggetto.Value is IRestyleControl)
				{
					((IRestyleControl)curOggetto.Value).SetRestyleInformation(checkEmbedded.IsAxone4, path_images);
				}
			}
		}

		/// <summary>
		/// The full-screen flag is computed from the Resizer's current size, not the container's
		/// size, and is recomputed for each matching control.
		/// </summary>
		public void Controls_SetMovableInformation(Form form, Form form_container)
		{
			foreach (KeyValuePair<String, Object> curOggetto in this.oggettiForm)
			{
				if (curOggetto.Value is IAX4MovableControl)
				{
					bool current_fullscreen = Monitor.IsFullScreenMode(new Size(current_width, current_height));
					((IAX4MovableControl)curOggetto.Value).SetMovableInformation(form_container, checkEmbedded.IsAxone4, checkEmbedded.isEmbedded(), current_fullscreen);
				}
			}
		}

		public void Controls_SetMovableInformation(Form form, Form form_container, bool enableMoveOnlyOnAxone4)
		{
			// The movable flag is chosen once: isEmbeddedNotAxone4 when enableMoveOnlyOnAxone4 is
			// set, otherwise isEmbedded.
			bool movable = enableMoveOnlyOnAxone4 ? checkEmbedded.isEmbeddedNotAxone4() : checkEmbedded.isEmbedded();
			foreach (KeyValuePair<String, Object> curOggetto in this.oggettiForm)
			{
				if (curOggetto.Value is IAX4MovableControl)
				{
					// Unlike the two-argument overload, full-screen mode is judged from the
					// container's actual size.
					bool current_fullscreen = Monitor.IsFullScreenMode(new Size(form_container.Width, form_container.Height));
					((IAX4MovableControl)curOggetto.Value).SetMovableInformation(form_container, checkEmbedded.IsAxone4, movable, current_fullscreen);
				}
			}
		}

		public void Controls_SetKeyboardInformation()
		{
			foreach (KeyValuePair<String, Object> curOggetto in this.oggettiForm)
			{
				if (curOggetto.Value is IAX4KeyboardControl)
				{
					((IAX4KeyboardControl)curOggetto.Value).SetKeyboardInformation(checkEmbedded.IsAxone4);
				}
			}
		}

		public void Controls_SetLogger()
		{
			foreach (KeyValuePair<String, Object> curOggetto in this.oggettiForm)
			{
				if (curOggetto.Value is ILoggableControl)
				{
					((ILoggableControl)curOggetto.Value).SetLogTracer(logTracer);
				}
			}
		}

		/// <summary>
		/// Each ILocalizable receives the text direction first and then the language.
		/// </summary>
		public void Controls_SetLocalizeInformation()
		{
			foreach (KeyValuePair<String, Object> curOggetto in this.oggettiForm)
			{
				if (curOggetto.Value is ILocalizable)
				{
					((ILocalizable)curOggetto.Value).SetRTLStyle(rtlLayout);
					((ILocalizable)curOggetto.Value).SetLang(lang);
				}
			}
		}

		/// <summary>
		/// Passes true to SetResized on every ISizedControl in oggettiForm.
		/// </summary>
		public void Reset_IsResized_SizedControl()
		{
			foreach (KeyValuePair<String, Object> curOggetto in this.oggettiForm)
			{
				if (curOggetto.Value is ISizedControl)
				{
					((ISizedControl)curOggetto.Value).SetResized(true);
				}
			}
		}

		/// <summary>
		/// Passes true to SetMoved on every ISizedControl in oggettiForm.
		/// </summary>
		public void Reset_IsMoved_SizedControl()
		{
			foreach (KeyValuePair<String, Object> curOggetto in this.oggettiForm)
			{
				if (curOggetto.Value is ISizedControl)
				{
					((ISizedControl)curOggetto.Value).SetMoved(true);
				}
			}
		}

		#endregion

		#region      Metodi di utilità

		// funzione di inizializzazione: fa il resize dei controlli e li pone nel punto desiderato
		public void ResizeForm(Form form)
		{
			var controls = Utility.GetListControls(form.Controls);
			this.oggettiForm = this.CreaListaOggettiFormDictionary(controls);
			this.Reset_IsResized_SizedControl();
			this.Reset_IsMoved_SizedControl();

			Size CurrentSize = new Size(Current_Width, Current_Height);
			Size LandSize = Utility.GetLandscapeSize(CurrentSize);
			Size BaseSize = Utility.Size_800_600;

			float f_W = Utility.Get_Rapp_W(LandSize, BaseSize);
			float f_H = Utility.Get_Rapp_H(LandSize, BaseSize);
			float f_min = Utility.GetMinRapp(f_W, f_H);

			// Dialogs again scale evenly with f_min while the orientation attributes are applied.
			if (form is ITGR3FormDialog)
			{
				f_W = f_min;
				f_H = f_min;
			}
			
			XmlDocument style_form_landport_xml = LoadLayoutLandPort_xml();

			XmlDocument style_form_type_landport_xml = LoadLayoutFormType(style_form_landport_xml, form);
			// Only the orientation file is applied here; the main style file layers are not
			// reapplied on rotation.
			SistemaFormLayout(form.Name, style_form_type_landport_xml, f_min, f_W, f_H, true, true);
			this.SistemaFormDockComand(style_form_type_landport_xml);

			XmlDocument style_form_landport_xml2 = LoadLayoutForm(style_form_landport_xml, form);
			SistemaFormLayout(form.Name, style_form_landport_xml2, f_min, f_W, f_H, true, true);
			this.SistemaFormDockComand(style_form_landport_xml2);

			// The factors now measure the change from the form's present size to CurrentSize. With
			// only_rotate set, ResizeForm uses none of them; they matter only for the child
			// scaling below. For example, a container at 800x600 with CurrentSize 600x800 gets
			// factors from 600/800 and 800/600, matching how the form itself changes.
			f_W = Utility.Get_Rapp_W(CurrentSize, form.Size);
			f_H = Utility.Get_Rapp_H(CurrentSize, form.Size);
			f_min = Utility.GetMinRapp(f_W, f_H);

			this.ResizeForm(form, f_min, f_W, f_H, CurrentSize, true);

			// funzione di resize per i controlli interni
			if (form is ITGR3FormDialog)
			{
				f_W = 1;
				f_H = 1;
				f_min = Utility.GetMinRapp(f_W, f_H);
			}
			this.ISizedControl_ResizeControl_Recursive(form, controls, f_min, f_W, f_H);
			if (!(form is ITGR3FormChild))
			{
				ISizedControl_FixCompensativeControl_Recursive(form, controls);
			}

			// Fonts go back to the base factors used by ResizeAllComponents.
			f_W = Utility.Get_Rapp_W(LandSize, BaseSize);
			f_H = Utility.Get_Rapp_H(LandSize, BaseSize);
			f_min = Utility.GetMinRapp(f_W, f_H);
			// codice per il resize dei caratteri
			SistemaFontSize(f_min);
			this.ReorderButtonConcat(form);
			this.RefreshEnableIconButton(form);

			// Title boxes resize their fonts after all other sizes are final.
			this.ResizeTitleBoxIDC4(form);
		}
		#endregion

		#region      Funzioni rilevanti

        /// <summary>
        /// Returns the buttons in the given map that carry concatLabel, without duplicates. Hidden
        /// buttons are included only when find_all is set. An empty label returns an empty list, so
        /// buttons without a label are never grouped.
        /// </summary>
        public List<TGR3ButtonIDC4> ButtonConcatGetAll(Dictionary<string, object> oggettiForm, string concatLabel, bool find_all)
        {
			List<TGR3ButtonIDC4> btl_button_concat = new List<TGR3ButtonIDC4>();
			if (concatLabel == string.Empty)
			{
				return btl_button_concat;
			}

            foreach (KeyValuePair<string, object> kvp in oggettiForm)
            {
                if (kvp.Value is TGR3ButtonIDC4)
                {
					TGR3ButtonIDC4 b = (TGR3ButtonIDC4)kvp.Value;
					if (b.Visible || find_all)
					{
						if (b.ConcatLabel == concatLabel && !btl_button_concat.Contains(b))
						{
							btl_button_concat.Add(b);
						}
					}
                }
            }
			return btl_button_concat;
        }

        /// <summary>
        /// Builds its own local control map, so it works on any form and leaves oggettiForm
        /// untouched.
        /// </summary>
        public void RefreshEnableIconButton(Form form)
        {
            var controls = Utility.GetListControls(form.Controls);
            Dictionary<string, object> oggettiForm = this.CreaListaOggettiFormDictionary(controls);

            foreach (KeyValuePair<string, object> kvp in oggettiForm)
            {
                if (kvp.Value is TGR3ButtonIDC4)
                {
                    ((TGR3ButtonIDC4)kvp.Value).RefreshEnableIcon();
					((TGR3ButtonIDC4)kvp.Value).Invalidate();
                }
                if (kvp.Value is TGR3ImageButton)
                {
                    ((TGR3ImageButton)kvp.Value).RefreshEnableIcon();
					((TGR3ImageButton)kvp.Value).Invalidate();
                }
            }
        }

        public void ReorderButtonConcat(Form form)
        {
			// Only visible buttons are laid out.
			ReorderButtonConcat(form, false);
        }

        public void ReorderButtonConcat(Form form, bool find_all)
        {
			// Collects the distinct non-empty labels, then lays out each group in turn. The local
			// oggettiForm hides the field of the same name.
			List<String> listConcatLabel = new List<string>();

            var controls = Utility.GetListControls(form.Controls);
            Dictionary<string, object> oggettiForm = this.CreaListaOggettiFormDictionary(controls);

            foreach (KeyValuePair<string, object> kvp in oggettiForm)
            {
                if (kvp.Value is TGR3ButtonIDC4)
                {
                    TGR3ButtonIDC4 b = (TGR3ButtonIDC4)kvp.Value;
					if (b.Visible || find_all)
					{
						if (b.ConcatLabel != string.Empty && !listConcatLabel.Contains(b.ConcatLabel))
						{
							listConcatLabel.Add(b.ConcatLabel);
						}
					}
                }
            }

            foreach (string concatLabel in listConcatLabel)
            {
				// A label enters the list only when at least one button passing the same
				// visibility filter carries it, so both lists below have at least one element and
				// index 0 is safe.
				List<TGR3ButtonIDC4> btl_button_concat = ButtonConcatGetAll(oggettiForm, concatLabel, find_all);
				// The full list, hidden buttons included, supplies the anchor point, so hiding the
				// first button does not move the whole group.
				List<TGR3ButtonIDC4> btl_button_concat_all = ButtonConcatGetAll(oggettiForm, concatLabel, true);

                // List.Sort is not stable: buttons with equal ConcatOrder may end up in either
                // order.
                btl_button_concat.Sort(delegate(TGR3ButtonIDC4 bt1, TGR3ButtonIDC4 bt2)
                {
                    return bt1.ConcatOrder.CompareTo(bt2.ConcatOrder);
                });

				btl_button_concat_all.Sort(delegate(TGR3ButtonIDC4 bt1, TGR3ButtonIDC4 bt2)
                {
                    return bt1.ConcatOrder.CompareTo(bt2.ConcatOrder);
                });

				// A vertical group with ConcatNum above 0 sets its parent's height to that many
				// copies of the first button's height; for example, a height of 40 with ConcatNum
				// 3 gives 120.
				if (btl_button_concat[0].ConcatNum > 0 && btl_button_concat[0].ConcatDirection == ConcatDirection.Vertical)
				{
					btl_button_concat[0].Parent.Height = btl_button_concat[0].Height * btl_button_concat[0].ConcatNum;
				}

				#region
				int val_x_base = btl_button_concat_all[0].Location.X;
				int val_y_base = btl_button_concat_all[0].Location.Y;
				
				int val_x = 0;
				int val_y = 0;
				// Read after the possible height change, so wrapping uses the new parent height.
				int parent_width = btl_button_concat[0].Parent.Width;
				int parent_height = btl_button_concat[0].Parent.Height;

                // Vertical: buttons stack downward from the anchor. When the next one would pass
                // the parent's height, a new column starts at the anchor Y, shifted by the
                // previous button's width (to the left in RTL). For example, with anchor (10,0),
                // height 40 and parent 120, buttons go to y 0, 40 and 80, and the fourth goes to y
                // 0 one width over.
                if (btl_button_concat[0].ConcatDirection == ConcatDirection.Vertical)
                {
                    btl_button_concat[0].Location = new Point(val_x_base, val_y_base);
                    val_x = btl_button_concat[0].Location.X;
                    val_y = btl_button_concat[0].Location.Y + btl_button_concat[0].Height;
                    for (int i = 1; i < btl_button_concat.Count; i++)
                    {
                        if (val_y + btl_button_concat[i].Height > parent_height)
                        {
							if (!rtlLayout)
								val_x += btl_button_concat[i - 1].Width;
							else
								val_x -= btl_button_concat[i - 1].Width;

                            val_y = val_y_base;
						}
                        btl_button_concat[i].Location = new Point(val_x, val_y);
                        val_x = btl_button_concat[i].Location.X;
                        val_y = btl_button_concat[i].Location.Y + btl_button_concat[i].Height;
                    }
                }
                else if (btl_button_concat[0].ConcatDirection == ConcatDirection.Horizontal)
                {
                    btl_button_concat[0].Location = new Point(val_x_base, val_y_base);
                    // Horizontal: the next X is one width past the first button, or one width
                    // before it in RTL.
                    val_x = btl_button_concat[0].Location.X + (rtlLayout ? -btl_button_concat[0].Width : btl_button_concat[0].Width);
					val_y = btl_button_concat[0].Location.Y;
                    for (int i = 1; i < btl_button_concat.Count; i++)
                    {
                        // When the next button would overflow the parent's width (its left edge in
                        // RTL layouts), a new row starts at the base X.
                        if ((!rtlLayout && val_x + btl_button_concat[i].Width > parent_width) || (rtlLayout && val_x < 0))
                        {
							val_x = val_x_base;
							val_y += btl_button_concat[i - 1].Height;
                        }
                        btl_button_concat[i].Location = new Point(val_x, val_y);
						// For example, in LTR with anchor X 5, width 100 and parent 330, buttons
						// go to x 5, 105 and 205. The fourth would end at 405, so it wraps to x 5
						// one row lower.
						if (!rtlLayout)
						{
							val_x = btl_button_concat[i].Location.X + btl_button_concat[i].Width;
						}
						else
						{
							val_x = btl_button_concat[i].Location.X - btl_button_concat[i].Width;
						}
                        val_y = btl_button_concat[i].Location.Y;
                    }
                }
				#endregion
            }
        }

		/// <summary>
		/// Changes visibility and then lays the visible group out again, so the remaining buttons
		/// close the gap.
		/// </summary>
		public void SetButtonConcatVisible(Form form, TGR3ButtonIDC4 button, bool state)
		{
			button.Visible = state;
			this.ReorderButtonConcat(form, false);
		}

        public void ResizeTitleBoxIDC4(Form form)
        {
            var controls = Utility.GetListControls(form.Controls);
            Dictionary<string, object> oggettiForm = this.CreaListaOggettiFormDictionary(controls);

            foreach (KeyValuePair<string, object> kvp in oggettiForm)
            {
                if (kvp.Value is TitleBoxIDC4)
                {
                    ((TitleBoxIDC4)kvp.Value).ResizeFontSize();
                }
            }
        }

		// ottiene gli stili del form di riferimento dal file (ruota il document sugli element del layout)
		private	XmlDocument LoadSubSection(XmlDocument document, String section)
		{
			try
			{
				// aggiunta l'etichetta root dato che potevano esserci più tag allo stesso livello e quindi senza root non potevano essere parse
				XmlDocument document_subsection = new XmlDocument();
				String style_form_section_xml = document.SelectSingleNode("//" + section).InnerXml;
				// For example, <Form1><btn color="x"/><lbl/></Form1> gives <root><btn
				// color="x"/><lbl/></root>, which parses even with several top-level tags.
				style_form_section_xml = string.Format("<root>{0}</root>", style_form_section_xml);
				document_subsection.LoadXml(style_form_section_xml);
				return document_subsection;
			}
			catch
			{

			}
			// Returned on any failure: a null document, no matching element (InnerXml of null), or
			// a name that is not a valid XPath such as an empty one. Lookups in it then find
			// nothing.
			return new XmlDocument();
		}

		private XmlDocument LoadLayoutForm(XmlDocument layout_document, Form form)
		{
			// Takes the section named exactly like the form.
			return this.LoadSubSection(layout_document, form.Name);
		}

		private XmlDocument LoadLayoutFormType(XmlDocument layout_document, Form form)
		{
			// Later checks overwrite earlier ones: a form that is both a container and a dialog
			// gets "TGR3FormDialog". Proportional dialogs share the dialog section. A form
			// matching none of them leaves the type empty, which gives an empty document.
			string type = "";
			if (form is ITGR3FormContainer)
			{
				type = "TGR3FormContainer";
			}
			if (form is ITGR3FormChild)
			{
				type = "TGR3FormChild";
			}
			if (form is ITGR3FormDialog)
			{
				type = "TGR3FormDialog";
			}
			if (form is ITGR3FormDialogProportional)
			{
				type = "TGR3FormDialog";
			}
			return this.LoadSubSection(layout_document, type);
		}

		/// <summary>
		/// Flattens controls into a name map, descending into the children that each ISizedControl
		/// reports. On duplicate names the first control found wins, and null input gives an empty
		/// map.
		/// </summary>
		private Dictionary<string, object> CreaListaOggettiFormDictionary(List<System.Windows.Forms.Control> controls)
		{
			Dictionary<string, object> ret = new Dictionary<string, object>();
			if (controls == null)
			{
				return ret;
			}

			foreach (Control curControl in controls)
			{
				if (!ret.ContainsKey(curControl.Name))
				{
					ret.Add(curControl.Name, curControl);
				}
				if (curControl is ISizedControl)
				{
					// Child entries are merged after their parent and never replace an entry
					// already present.
					Dictionary<string, object> ret_recursive = CreaListaOggettiFormDictionary(((ISizedControl)curControl).GetControls());
					foreach (KeyValuePair<string, object> kvp in ret_recursive)
					{
						if (!ret.ContainsKey(kvp.Key))
						{
							ret.Add(kvp.Key, kvp.Value);
						}
					}
				}
			}
			return ret;
		}

		// apre il file xml in base alla risoluzione e rotazione
		private XmlDocument LoadLayoutLandPort_xml()
		{
			// A landscape screen selects the landscape pair; anything else selects the portrait
			// pair; rtlLayout then picks the RTL file of that pair.
			string filename = "";
			XmlDocument document = new XmlDocument();
			if (Monitor.IsScreenLandscape())
			{
				if (!rtlLayout)
				{
					filename = layout_landport_xml_landscape_ltr;
				}
				else
				{
					filename = layout_landport_xml_landscape_rtl;
				}
			}
			else
			{
				if (!rtlLayout)
				{
					filename = layout_landport_xml_portrait_ltr;
				}
				else
				{
					filename = layout_landport_xml_portrait_rtl;
				}
			}

			try
			{
				document = new XmlDocument();
				document.Load(filename);
			}
			catch
			{
				// A missing, empty or malformed path gives an empty document, so this layer
				// applies nothing.
				document = new XmlDocument();
			}
			return document;
		}

		/// <summary>
		/// Chooses the new form size by form type. Containers always take CurrentSize. Dialogs keep
		/// their size when only rotating; otherwise they scale by f_min, rounded up. Proportional
		/// dialogs swap width and height when only rotating; otherwise they scale per axis. Other
		/// forms keep their size. The container test comes first, so a form that is also a dialog
		/// is sized as a container.
		/// </summary>
		public void ResizeForm(Form form, float f_min, float f_W, float f_H, Size CurrentSize, bool only_rotate)
		{
			int w = 0, h = 0;

			bool containerForm = form is ITGR3FormContainer;
			bool dialogForm = form is ITGR3FormDialog;
			bool dialogProportionalForm = form is ITGR3FormDialogProportional;

			if (containerForm)
			{
				w = CurrentSize.Width;
				h = CurrentSize.Height;
			}
			else if (dialogForm)
			{
				if (only_rotate)
				{
					w = form.Size.Width;
					h = form.Size.Height;
				}
				else
				{
					// Ceiling rounds up: 333 x 1.5 = 499.5 gives 500, and 400x300 with f_min 1.25
					// gives 500x375.
					w = (int)Math.Ceiling(form.Size.Width * f_min);
					h = (int)Math.Ceiling(form.Size.Height * f_min);
				}
			}
			else if (dialogProportionalForm)
			{
				PrintDebugTrace(string.Format("ResizeForm nomeForm:{0} dimstart:{1}X{2} f_min:{3} f_W:{4} f_H:{5} CurrentSize:{6}X{7}", form.Name, form.Size.Width, form.Size.Height, f_min, f_W, f_H, CurrentSize.Width, CurrentSize.Height));
				if (only_rotate)
				{
					// A rotation swaps the sides, for example 600x800 to 800x600.
					w = form.Size.Height;
					h = form.Size.Width;
				}
				else
				{
					w = (int)Math.Ceiling(form.Size.Width * f_W);
					h = (int)Math.Ceiling(form.Size.Height * f_H);
				}
			}
			else
			{
				w = form.Size.Width;
				h = form.Size.Height;
			}

			form.Size = new Size(w, h);
			
			PrintDebugTrace(string.Format("ResizeForm nomeForm:{0} newdim:{1}X{2}", form.Name, form.Size.Width, form.Size.Height));
		}

		/// <summary>
		/// Reads each control's dock_order_comand attribute, such as "F2_B5": each piece split on
		/// '_' is a command letter followed by an integer order, here F at 2 and B at 5. Pieces
		/// with no valid integer, and letters other than F and B, have no effect.
		/// </summary>
		private void SistemaFormDockComand(XmlDocument style_form_xml)
		{
			List<DockProperty> style_control_dock = new List<DockProperty>();
			foreach (KeyValuePair<String, Object> curOggetto in this.oggettiForm)
			{
				// Controls without a name are skipped.
				if (curOggetto.Key != string.Empty)
				{
					XmlNode widget = style_form_xml.SelectSingleNode("//" + curOggetto.Key);
					if (widget != null)
					{
						foreach (XmlAttribute attr in widget.Attributes)
						{
							switch (attr.Name)
							{
								case "dock_order_comand":
									string[] a = attr.Value.Split('_');
									foreach (string comand in a)
									{
										int val = 0;
										string dock_comand = "";
										if (comand.Length > 0)
										{
											dock_comand = comand.Substring(0, 1);
										}
										if (comand.Length > 0 && int.TryParse(comand.Substring(1), out val) && dock_comand != string.Empty)
										{
											style_control_dock.Add(new DockProperty(dock_comand, val, (Control)curOggetto.Value));
										}
									}
									break;
							}
						}
					}
				}
			}

			// All commands from all controls are sorted together by order, so a higher order
			// number runs later and wins the z-order. For equal orders the result is not defined,
			// because the sort is not stable.
			style_control_dock.Sort(delegate(DockProperty dp1, DockProperty dp2)
			{
				return dp1.Order.CompareTo(dp2.Order);
			});
			foreach (DockProperty dockProperty in style_control_dock)
			{
				switch (dockProperty.DockComand)
				{
					case "F":
						// In Windows Forms the z-order decides which docked control is laid out
						// first, so this order shapes the docking.
						dockProperty.FormControl.BringToFront();
						break;
					case "B":
						dockProperty.FormControl.SendToBack();
						break;
				}
			}
		}

		/// <summary>
		/// Plain controls have their font size multiplied by f_min, for example 10pt x 1.28 =
		/// 12.8pt. Forms and the MDI client area are left alone, and ISizedControl instances scale
		/// their own fonts.
		/// </summary>
		private void SistemaFontSize(float f_min)
		{
			foreach (KeyValuePair<String, Object> curOggetto in this.oggettiForm)
			{
				Control widget_com = (Control)curOggetto.Value;
				if (widget_com is ISizedControl)
				{
					((ISizedControl)widget_com).ResizeFontControl(f_min);
				}
				else if(! (widget_com is TGR3FormBase) && !(widget_com is MdiClient))
				{
					widget_com.Font = new System.Drawing.Font(widget_com.Font.FontFamily, widget_com.Font.SizeInPoints * f_min, widget_com.Font.Style);
				}
			}
		}

		// funzione che prende le impostazioni per il layout del Form e imposta sul form (e sui suoi controlli) i parametri impostati nel file di stile
		private void SistemaFormLayout(String nomeForm, XmlDocument style_form_xml, float f_min, float f_W, float f_H, bool set_land_port_layout, bool only_rotate)
		{
			foreach (KeyValuePair<String, Object> curOggetto in this.oggettiForm)
			{
				this.LoadLayout(nomeForm, (Control)curOggetto.Value, style_form_xml, f_min, f_W, f_H, set_land_port_layout, only_rotate);
			}
		}

		private void LoadLayout(String nomeForm, System.Windows.Forms.Control widget_com, XmlDocument style_form_xml, float f_min, float f_W, float f_H, bool set_land_port_layout, bool only_rotate)
		{
			if (style_form_xml != null && widget_com.Name != string.Empty)
			{
				try
				{
					// Takes the first element named after the control inside the given section;
					// each of its attributes is applied in document order.
					XmlNode widget = style_form_xml.SelectSingleNode("//" + widget_com.Name);
					if (widget != null)
					{
						foreach (XmlAttribute attr in widget.Attributes)
						{
							this.SetPropertyLayout(nomeForm, widget_com, attr, f_min, f_W, f_H, set_land_port_layout, only_rotate);
						}
					}
				}
				catch (Exception e)
				{
					// An error is shown to the user together with the control's name; the
					// remaining controls are still processed.
					MessageBox.Show(e.Message + ":" + widget_com.Name); //Debug
				}
			}
		}

		/// <summary>
		/// Maps a control to the element name used in the Controls section. Checks run in the order
		/// listed, so a subclass matches the first listed base it derives from. Unlisted types
		/// return an empty string and get no class-level style.
		/// </summary>
		private string GetTipoControlloStyle(System.Windows.Forms.Control widget_com)
		{
			if (widget_com is TGR3Combobox)
			{
				return "TGR3Combobox";
			}
			if (widget_com is TGR3CheckBox)
			{
				return "TGR3CheckBox";
			}
			if (widget_com is TGR3RadioButton)
			{
				return "TGR3RadioButton";
			}
			if (widget_com is TGR3TextBox)
			{
				return "TGR3TextBox";
			}
			if (widget_com is TGR3MaskedTextBox)
			{
				return "TGR3MaskedTextBox";
			}
			if (widget_com is TGR3RichTextBox)
			{
				return "TGR3RichTextBox";
			}
			if (widget_com is TGR3DateTimePicker)
			{
				return "TGR3DateTimePicker";
			}
			if (widget_com is VehicleTypeBox)
			{
				return "VehicleTypeBox";
			}
			if (widget_com is TGR3ProgressBar)
			{
				return "TGR3ProgressBar";
			}
			if (widget_com is TGR3ButtonIDC4)
			{
				return "TGR3ButtonIDC4";
			}
			if (widget_com is TGR3ImageButton)
			{
				return "TGR3ImageButton";
			}
			if (widget_com is TGR3DataGridView)
			{
				return "TGR3DataGridView";
			}

			return "";
		}

		private void SistemaFormLayoutControlsType(String nomeForm, XmlDocument style_controls_xml, float f_min, float f_W, float f_H, bool set_land_port_layout, bool only_rotate)
		{
			foreach (KeyValuePair<String, Object> curOggetto in this.oggettiForm)
			{
				this.LoadLayoutControlsType(nomeForm, (Control)curOggetto.Value, style_controls_xml, f_min, f_W, f_H, set_land_port_layout, only_rotate);
			}
		}

		// funzione che prende le impostazioni per il layout del Form e imposta sul form (e sui suoi controlli) i parametri impostati nel file di stile
		private void LoadLayoutControlsType(String nomeForm, System.Windows.Forms.Control widget_com, XmlDocument style_controls_xml, float f_min, float f_W, float f_H, bool set_land_port_layout, bool only_rotate)
		{
			string type_control = this.GetTipoControlloStyle(widget_com);
			if (style_controls_xml != null && type_control != string.Empty)
			{
				try
				{
					XmlNode widget = style_controls_xml.SelectSingleNode("//" + type_control);
					if (widget != null)
					{
						foreach (XmlAttribute attr in widget.Attributes)
						{
							this.SetPropertyLayout(nomeForm, widget_com, attr, f_min, f_W, f_H, set_land_port_layout, only_rotate);
						}
					}
				}
				catch (Exception e)
				{
					MessageBox.Show(e.Message + ":" + widget_com.Name); //Debug
				}
			}
		}

		#endregion

		#region      Funzioni di resize
		/// <summary>
		/// Replaces the whole saved-layout dictionary, for every form and every resolution.
		/// </summary>
		private void ISizedControl_ResizeControl_position_dim_object_Clear()
		{
			this.isizedcontrol_resizecontrol_position_dim_object = new Dictionary<string, float>();
		}

		/// <summary>
		/// Removes by prefix: for "Form1" this removes "Form1_btn_1024_768_w" and all other keys
		/// starting with "Form1_". Keys are collected first because a Dictionary cannot be changed
		/// while it is enumerated.
		/// </summary>
		private void ISizedControl_ResizeControl_position_dim_object_ClearForm(string nomeForm)
		{
			List<string> removekeys = new List<string>();
			foreach (KeyValuePair<String, float> kvp in this.isizedcontrol_resizecontrol_position_dim_object)
			{
				if (kvp.Key.StartsWith(nomeForm + "_"))
				{
					removekeys.Add(kvp.Key);
				}
			}
			foreach (string key in removekeys)
			{
				this.isizedcontrol_resizecontrol_position_dim_object.Remove(key);
			}
		}

		/// <summary>
		/// Saved layout values. Keys are form_control_width_height_ plus a suffix: x, y, w or h,
		/// fontSize for a plain control, fontSize_i for the i-th font of a sized control, and
		/// _forcesize_W_H variants for forced sizes. For example, "Form1_btn_1024_768_w".
		/// </summary>
		private Dictionary<String, float> isizedcontrol_resizecontrol_position_dim_object = new Dictionary<string, float>();
		// Ridimensionamento Controllo Normale
		private void ISizedControl_ResizeControl_NormalControl(String nomeForm, System.Windows.Forms.Control widget_com, float f_min, float f_W, float f_H, Size force_new_size)
		{
			Size oldSize = widget_com.Size;

			// The resolution in the key keeps values saved at 1024x768 from being used at another
			// size.
			string control_key = string.Format("{0}_{1}_{2}_{3}_", nomeForm, widget_com.Name, Current_Width.ToString(), Current_Height.ToString());
			string pos_x_key = control_key + "x";
			string pos_y_key = control_key + "y";
			string width_key = control_key + "w";
			string height_key = control_key + "h";
			string font_key = control_key + "fontSize";
			float fontSize;

			// When a size was saved for this form, control and resolution, it is restored as is
			// and no scale factor is applied. This keeps a control set by a "dimension" attribute
			// from being scaled a second time on later passes. As in the ISizedControl path, the
			// width key is tested and the position is restored only if it was saved, because a
			// "location" attribute saves it alone.
			if (this.isizedcontrol_resizecontrol_position_dim_object.ContainsKey(width_key))
			{
				// Recursive_Save stores w, h and fontSize together for a plain control, so the
				// font entry read here exists whenever the width entry came from it.
				Size saved_size = new Size((int)this.isizedcontrol_resizecontrol_position_dim_object[width_key], (int)this.isizedcontrol_resizecontrol_position_dim_object[height_key]);
				widget_com.Size = saved_size;
				widget_com.Font = new System.Drawing.Font(widget_com.Font.FontFamily, this.isizedcontrol_resizecontrol_position_dim_object[font_key], widget_com.Font.Style);
				if (this.isizedcontrol_resizecontrol_position_dim_object.ContainsKey(pos_x_key))
				{
					widget_com.Location = new Point((int)this.isizedcontrol_resizecontrol_position_dim_object[pos_x_key], (int)this.isizedcontrol_resizecontrol_position_dim_object[pos_y_key]);
				}
			}
			else
			{
				// Forced size: the size is set exactly and the position is left unchanged. The
				// factors are recomputed from the new and old sizes, so the font follows the
				// actual change; the passed factors are not used.
				if (force_new_size != Size.Empty)
				{
					widget_com.Size = force_new_size;
					f_W = Utility.Get_Rapp_W(widget_com.Size, oldSize);
					f_H = Utility.Get_Rapp_H(widget_com.Size, oldSize);
					f_min = Utility.GetMinRapp(f_W, f_H);

					// The font for this forced size is computed once and cached, so repeated
					// passes reuse it instead of shrinking or growing it again.
					string force_font_key = font_key + "_forcesize_" + force_new_size.Width + "_" + force_new_size.Height;
					fontSize = 0;
					if (this.isizedcontrol_resizecontrol_position_dim_object.ContainsKey(force_font_key))
					{
						fontSize = this.isizedcontrol_resizecontrol_position_dim_object[force_font_key];
					}
					else
					{
						fontSize = widget_com.Font.SizeInPoints * f_min;
						this.isizedcontrol_resizecontrol_position_dim_object.Add(force_font_key, fontSize);
					}
					// The Font constructor throws for a size of zero or less, which a zero factor
					// would produce.
					if (fontSize > 0)
					{
						widget_com.Font = new System.Drawing.Font(widget_com.Font.FontFamily, fontSize, widget_com.Font.Style);
					}
				}
				else
				{
					// Casting to int truncates: a width of 101 x 1.5 = 151.5 gives 151. The
					// factors are then recomputed from the truncated result, so the position and
					// font match the size actually applied.
					Size size = new Size((int)(widget_com.Size.Width * f_W), (int)(widget_com.Size.Height * f_H));
					widget_com.Size = size;
					f_W = Utility.Get_Rapp_W(widget_com.Size, oldSize);
					f_H = Utility.Get_Rapp_H(widget_com.Size, oldSize);
					f_min = Utility.GetMinRapp(f_W, f_H);

					Point point = new Point((int)(widget_com.Location.X * f_W), (int)(widget_com.Location.Y * f_H));
					// A place saved by a "location" attribute is already scaled: it is restored as is.
					if (this.isizedcontrol_resizecontrol_position_dim_object.ContainsKey(pos_x_key))
					{
						point = new Point((int)this.isizedcontrol_resizecontrol_position_dim_object[pos_x_key], (int)this.isizedcontrol_resizecontrol_position_dim_object[pos_y_key]);
					}
					widget_com.Location = point;

					// The font scales by the recomputed f_min, for example 9pt x 1.25 = 11.25pt.
					fontSize = widget_com.Font.SizeInPoints * f_min;
					if (fontSize > 0)
					{
						widget_com.Font = new System.Drawing.Font(widget_com.Font.FontFamily, fontSize, widget_com.Font.Style);
					}
				}
			}
		}

		// Ridimensionamento Controllo Normale, no memorizzo i valori per il riordino
		private void ISizedControl_ResizeControl_NormalControl_NoDictionary(System.Windows.Forms.Control widget_com, float f_min, float f_W, float f_H)
		{
			Size oldSize = widget_com.Size;

			Size size = new Size((int)(widget_com.Size.Width * f_W), (int)(widget_com.Size.Height * f_H));
			widget_com.Size = size;
			f_W = Utility.Get_Rapp_W(widget_com.Size, oldSize);
			f_H = Utility.Get_Rapp_H(widget_com.Size, oldSize);
			f_min = Utility.GetMinRapp(f_W, f_H);

			Point point = new Point((int)(widget_com.Location.X * f_W), (int)(widget_com.Location.Y * f_H));
			widget_com.Location = point;

			float fontSize = widget_com.Font.SizeInPoints * f_min;
			widget_com.Font = new System.Drawing.Font(widget_com.Font.FontFamily, fontSize, widget_com.Font.Style);
		}

		// funzione di inizializzazione: fa il resize dei controlli e li pone nel punto desiderato
		private void ISizedControl_ResizeControl_Recursive(Form form, List<System.Windows.Forms.Control> control_controls, float f_min, float f_W, float f_H)
		{
			foreach (System.Windows.Forms.Control c in control_controls)
			{
				if (c is ISizedControl)
				{
					ISizedControl_ResizeControl_Recursive(form.Name, c, f_min, f_W, f_H, Size.Empty);
				}
				else
				{
					ISizedControl_ResizeControl_NormalControl(form.Name, c, f_min, f_W, f_H, Size.Empty);
				}
			}
		}

		// funzione di inizializzazione: fa il resize dei controlli e li pone nel punto desiderato
		private void ISizedControl_ResizeControl_Recursive(String nomeForm, System.Windows.Forms.Control widget_com, float f_min, float f_W, float f_H, Size force_new_size)
		{

			ISizedControl widget_sizedControl = (ISizedControl)widget_com;
			Size oldSize = widget_com.Size;

			string key = string.Format("{0}_{1}_{2}_{3}_", nomeForm, widget_com.Name, Current_Width.ToString(), Current_Height.ToString());
			string posX_key = key + "x";
			string posY_key = key + "y";
			string width_key = key + "w";
			string height_key = key + "h";
			string font_key = key + "fontSize";
			// The test here is on the width key, as in the normal-control path. The position is
			// then restored only if it was saved separately, because a "location" attribute can
			// clear it alone.
			if (this.isizedcontrol_resizecontrol_position_dim_object.ContainsKey(width_key))
			{
				Size dim = widget_com.Size;
				Point pos = widget_com.Location;

				dim = new Size((int)this.isizedcontrol_resizecontrol_position_dim_object[width_key], (int)this.isizedcontrol_resizecontrol_position_dim_object[height_key]);
				if (this.isizedcontrol_resizecontrol_position_dim_object.ContainsKey(posX_key))
				{
					pos = new Point((int)this.isizedcontrol_resizecontrol_position_dim_object[posX_key], (int)this.isizedcontrol_resizecontrol_position_dim_object[posY_key]);
				}

				widget_sizedControl.ResizeControl(dim);
				List<System.Drawing.Font> ret_fonts = widget_sizedControl.GetControlsFont();
				for (int i = 0; i < ret_fonts.Count; i++)
				{
					string font_controlkey = font_key + "_" + i.ToString();
					if (this.isizedcontrol_resizecontrol_position_dim_object.ContainsKey(font_controlkey))
					{
						ret_fonts[i] = new System.Drawing.Font(ret_fonts[i].FontFamily, this.isizedcontrol_resizecontrol_position_dim_object[font_controlkey], ret_fonts[i].Style);
					}
				}

				// The restored position is already final, so every factor is 1.
				widget_sizedControl.MoveControl(pos, 1, 1, 1);

				widget_sizedControl.SetResized(true);
				widget_sizedControl.SetMoved(true);
			}
			else
			{
				if (force_new_size != Size.Empty)
				{
					// The factors below come from the size the control actually takes after
					// ResizeControl.
					widget_sizedControl.ResizeControl(force_new_size);

					f_W = Utility.Get_Rapp_W(widget_com.Size, oldSize);
					f_H = Utility.Get_Rapp_H(widget_com.Size, oldSize);
					f_min = Utility.GetMinRapp(f_W, f_H);

					string key_new_size = font_key + "_forcesize_" + force_new_size.Width + "_" + force_new_size.Height;
					List<System.Drawing.Font> ret_fonts = widget_sizedControl.GetControlsFont();
					for (int i = 0; i < ret_fonts.Count; i++)
					{
						string font_controlkey = key_new_size + "_" + i.ToString();
						if (this.isizedcontrol_resizecontrol_position_dim_object.ContainsKey(font_controlkey))
						{
							ret_fonts[i] = new System.Drawing.Font(ret_fonts[i].FontFamily, this.isizedcontrol_resizecontrol_position_dim_object[font_controlkey], ret_fonts[i].Style);
						}
						else
						{
							float fontSize = ret_fonts[i].SizeInPoints * f_min;
							ret_fonts[i] = new System.Drawing.Font(ret_fonts[i].FontFamily, fontSize, ret_fonts[i].Style);
							// Cached under the forced-size key so that later passes with the same
							// target reuse this size.
							this.isizedcontrol_resizecontrol_position_dim_object.Add(font_controlkey, fontSize);
						}
					}
				}
				else
				{
					widget_sizedControl.ResizeControl(f_min, f_W, f_H);
					// A place saved by a "location" attribute is already scaled: factors of 1 put
					// the control there without scaling it again.
					if (this.isizedcontrol_resizecontrol_position_dim_object.ContainsKey(posX_key))
					{
						widget_sizedControl.MoveControl(new Point((int)this.isizedcontrol_resizecontrol_position_dim_object[posX_key], (int)this.isizedcontrol_resizecontrol_position_dim_object[posY_key]), 1, 1, 1);
					}
					else
					{
						widget_sizedControl.MoveControl(widget_com.Location, f_min, f_W, f_H);
					}
				}

				widget_sizedControl.SetMoved(true);
				widget_sizedControl.SetResized(true);
			}

			// A TGR3Panel with Childs_Dimensionables off keeps its children as they are; every
			// other sized control has its children scaled.
			if (!(widget_com is TGR3Panel) || ((TGR3Panel)widget_com).Childs_Dimensionables)
			{
				List<System.Windows.Forms.Control> l_control = widget_sizedControl.GetControls();
				foreach (System.Windows.Forms.Control c in l_control)
				{
					if (c is ISizedControl)
					{
						ISizedControl_ResizeControl_Recursive(nomeForm, c, f_min, f_W, f_H, Size.Empty);
					}
					else
					{
						ISizedControl_ResizeControl_NormalControl(nomeForm, c, f_min, f_W, f_H, Size.Empty);
					}
				}
			}
		}

		// funzione di inizializzazione: fa il resize dei controlli e li pone nel punto desiderato, non vengono memorizzati i valori e non viene impostata la colonna base per righe
		private void ISizedControl_ResizeControl_Recursive_NoDictionary(System.Windows.Forms.Control widget_com, float f_min, float f_W, float f_H)
		{
			ISizedControl widget_sizedControl = (ISizedControl)widget_com;

			widget_sizedControl.ResizeControl(f_min, f_W, f_H);
			widget_sizedControl.MoveControl(widget_com.Location, f_min, f_W, f_H);

			List<System.Windows.Forms.Control> l_control = widget_sizedControl.GetControls();
			foreach (System.Windows.Forms.Control c in l_control)
			{
				if (c is ISizedControl)
				{
					ISizedControl_ResizeControl_Recursive_NoDictionary(c, f_min, f_W, f_H);
				}
				else
				{
					ISizedControl_ResizeControl_NormalControl_NoDictionary(c, f_min, f_W, f_H);
				}
			}
		}

		// memorizza posizione, dimensione e font del controllo e dei suoi figli
		private void ISizedControl_ResizeControl_Recursive_Save(String nomeForm, System.Windows.Forms.Control widget_com)
		{
			string key = string.Format("{0}_{1}_{2}_{3}_", nomeForm, widget_com.Name, Current_Width.ToString(), Current_Height.ToString());
			string posX_key = key + "x";
			string posY_key = key + "y";
			string width_key = key + "w";
			string height_key = key + "h";
			string font_key = key + "fontSize";
			// Whether an x entry exists decides between overwriting (indexer) and Add, which
			// throws if the key is already present.
			if (this.isizedcontrol_resizecontrol_position_dim_object.ContainsKey(posX_key))
			{
				this.isizedcontrol_resizecontrol_position_dim_object[width_key] = widget_com.Size.Width;
				this.isizedcontrol_resizecontrol_position_dim_object[height_key] = widget_com.Size.Height;
				if (widget_com is ISizedControl)
				{
					List<System.Drawing.Font> ret_fonts = ((ISizedControl)widget_com).GetControlsFont();
					for (int i = 0; i < ret_fonts.Count; i++)
					{
						// Sized controls store one entry per font, fontSize_0, fontSize_1 and so
						// on, in the order GetControlsFont returns them.
						this.isizedcontrol_resizecontrol_position_dim_object[font_key + "_" + i.ToString()] = ret_fonts[i].SizeInPoints;
					}
				}
				else
				{
					this.isizedcontrol_resizecontrol_position_dim_object[font_key] = widget_com.Font.SizeInPoints;
				}
			}
			else
			{
				this.isizedcontrol_resizecontrol_position_dim_object.Add(width_key, widget_com.Size.Width);
				this.isizedcontrol_resizecontrol_position_dim_object.Add(height_key, widget_com.Size.Height);
				if (widget_com is ISizedControl)
				{
					List<System.Drawing.Font> ret_fonts = ((ISizedControl)widget_com).GetControlsFont();
					for (int i = 0; i < ret_fonts.Count; i++)
					{
						this.isizedcontrol_resizecontrol_position_dim_object.Add(font_key + "_" + i.ToString(), ret_fonts[i].SizeInPoints);
					}
				}
				else
				{
					this.isizedcontrol_resizecontrol_position_dim_object.Add(font_key, widget_com.Font.SizeInPoints);
				}
			}

			if (this.isizedcontrol_resizecontrol_position_dim_object.ContainsKey(posX_key))
			{
				this.isizedcontrol_resizecontrol_position_dim_object[posX_key] = widget_com.Location.X;
				this.isizedcontrol_resizecontrol_position_dim_object[posY_key] = widget_com.Location.Y;
			}
			else
			{
				this.isizedcontrol_resizecontrol_position_dim_object.Add(posX_key, widget_com.Location.X);
				this.isizedcontrol_resizecontrol_position_dim_object.Add(posY_key, widget_com.Location.Y);
			}

			// Children are saved as well, so a "dimension" on a container also pins what it holds.
			if (widget_com is ISizedControl)
			{
				List<System.Windows.Forms.Control> l_control = ((ISizedControl)widget_com).GetControls();
				foreach (System.Windows.Forms.Control c in l_control)
				{
					this.ISizedControl_ResizeControl_Recursive_Save(nomeForm, c);
				}
			}
		}

		// rimuove i valori memorizzati del controllo e dei suoi figli
		private void ISizedControl_ResizeControl_Dictionary_Dimension_Clear(String nomeForm, System.Windows.Forms.Control widget_com)
		{
			string key = string.Format("{0}_{1}_{2}_{3}_", nomeForm, widget_com.Name, Current_Width.ToString(), Current_Height.ToString());
			string posX_key = key + "x";
			string posY_key = key + "y";
			string width_key = key + "w";
			string height_key = key + "h";
			string font_key = key + "fontSize";
			if (this.isizedcontrol_resizecontrol_position_dim_object.ContainsKey(width_key))
			{
				this.isizedcontrol_resizecontrol_position_dim_object.Remove(width_key);
				this.isizedcontrol_resizecontrol_position_dim_object.Remove(height_key);
				if (widget_com is ISizedControl)
				{
					List<System.Drawing.Font> ret_fonts = ((ISizedControl)widget_com).GetControlsFont();
					for (int i = 0; i < ret_fonts.Count; i++)
					{
						this.isizedcontrol_resizecontrol_position_dim_object.Remove(font_key + "_" + i.ToString());
					}
				}
				else
				{
					this.isizedcontrol_resizecontrol_position_dim_object.Remove(font_key);
				}
			}

			if (this.isizedcontrol_resizecontrol_position_dim_object.ContainsKey(posX_key))
			{
				this.isizedcontrol_resizecontrol_position_dim_object.Remove(posX_key);
				this.isizedcontrol_resizecontrol_position_dim_object.Remove(posY_key);
			}

			if (widget_com is ISizedControl)
			{
				List<System.Windows.Forms.Control> l_control = ((ISizedControl)widget_com).GetControls();
				foreach (System.Windows.Forms.Control c in l_control)
				{
					this.ISizedControl_ResizeControl_Dictionary_Dimension_Clear(nomeForm, c);
				}
			}
		}

		// rimuove i valori memorizzati del solo controllo
		private void ISizedControl_ResizeControl_Dictionary_Dimension_Clear_OnlyControl(String nomeForm, System.Windows.Forms.Control widget_com)
		{
			string key = string.Format("{0}_{1}_{2}_{3}_", nomeForm, widget_com.Name, Current_Width.ToString(), Current_Height.ToString());
			string posX_key = key + "x";
			string posY_key = key + "y";
			string width_key = key + "w";
			string height_key = key + "h";
			string font_key = key + "fontSize";
			if (this.isizedcontrol_resizecontrol_position_dim_object.ContainsKey(width_key))
			{
				this.isizedcontrol_resizecontrol_position_dim_object.Remove(width_key);
				this.isizedcontrol_resizecontrol_position_dim_object.Remove(height_key);
				if (widget_com is ISizedControl)
				{
					List<System.Drawing.Font> ret_fonts = ((ISizedControl)widget_com).GetControlsFont();
					for (int i = 0; i < ret_fonts.Count; i++)
					{
						this.isizedcontrol_resizecontrol_position_dim_object.Remove(font_key + "_" + i.ToString());
					}
				}
				else
				{
					this.isizedcontrol_resizecontrol_position_dim_object.Remove(font_key);
				}
			}

			if (this.isizedcontrol_resizecontrol_position_dim_object.ContainsKey(posX_key))
			{
				this.isizedcontrol_resizecontrol_position_dim_object.Remove(posX_key);
				this.isizedcontrol_resizecontrol_position_dim_object.Remove(posY_key);
			}
		}

		// rimuove la posizione memorizzata del controllo
		private void ISizedControl_ResizeControl_Clear_Location(String nomeForm, System.Windows.Forms.Control widget_com)
		{
			string key = string.Format("{0}_{1}_{2}_{3}_", nomeForm, widget_com.Name, Current_Width.ToString(), Current_Height.ToString());
			string posX_key = key + "x";
			string posY_key = key + "y";
			if (this.isizedcontrol_resizecontrol_position_dim_object.ContainsKey(posX_key))
			{
				this.isizedcontrol_resizecontrol_position_dim_object.Remove(posX_key);
				this.isizedcontrol_resizecontrol_position_dim_object.Remove(posY_key);
			}
		}

		// memorizza la posizione del controllo
		private void ISizedControl_ResizeControl_Save_Location(String nomeForm, System.Windows.Forms.Control widget_com)
		{
			string key = string.Format("{0}_{1}_{2}_{3}_", nomeForm, widget_com.Name, Current_Width.ToString(), Current_Height.ToString());
			string posX_key = key + "x";
			string posY_key = key + "y";
			if (this.isizedcontrol_resizecontrol_position_dim_object.ContainsKey(posX_key))
			{
				this.isizedcontrol_resizecontrol_position_dim_object[posX_key] = widget_com.Location.X;
				this.isizedcontrol_resizecontrol_position_dim_object[posY_key] = widget_com.Location.Y;
			}
			else
			{
				this.isizedcontrol_resizecontrol_position_dim_object.Add(posX_key, widget_com.Location.X);
				this.isizedcontrol_resizecontrol_position_dim_object.Add(posY_key, widget_com.Location.Y);
			}
		}

		/// <summary>
		/// Public way to run the compensation pass again after controls change at runtime, then
		/// refresh the button icons and repaint the form.
		/// </summary>
		public void Refresh_FixCompensativeControl(Form form)
		{
			var controls = Utility.GetListControls(form.Controls);
			this.ISizedControl_FixCompensativeControl_Recursive(form, controls);
			this.RefreshEnableIconButton(form);
			form.Refresh();
		}

		private void ISizedControl_FixCompensativeControl_Recursive(Form form, List<System.Windows.Forms.Control> control_controls)
		{
			foreach (System.Windows.Forms.Control c in control_controls)
			{
				if (c is ISizedControl)
				{
					ISizedControl_FixCompensativeControl_Recursive(form.Name, c);
				}
			}
		}

		/// <summary>
		/// Lets a sized control apply its own compensation, measures how much its size changed,
		/// scales its children by that change, and then recurses into the sized children. The
		/// recursion happens after each child has been scaled, so its own compensation sees the
		/// scaled size.
		/// </summary>
		private void ISizedControl_FixCompensativeControl_Recursive(String nomeForm, System.Windows.Forms.Control widget_com)
		{
			// Adds a debug trace for one specific form and control pair only.
			if (nomeForm == "Form_SWSettings_InfoOfficina" && widget_com.Name == "panel_content_with_message")
			{
				PrintDebugTrace(string.Format("ISizedControl_FixCompensativeControl_Recursive nomeForm:{0}", nomeForm));
			}
			ISizedControl widget_sizedControl = (ISizedControl)widget_com;
			Size oldSize = widget_com.Size;
			widget_sizedControl.FixCompensativeControl();

			float f_W = Utility.Get_Rapp_W(widget_com.Size, oldSize);
			float f_H = Utility.Get_Rapp_H(widget_com.Size, oldSize);
			float f_min = Utility.GetMinRapp(f_W, f_H);

			List<System.Windows.Forms.Control> control_controls = widget_sizedControl.GetControls();
			foreach (System.Windows.Forms.Control c in control_controls)
			{
				// A control whose size did not change leaves its children alone; only the
				// recursion continues.
				if (f_W != 1 || f_H != 1)
				{
					if (c is ISizedControl)
					{
						ISizedControl_ResizeControl_Recursive_NoDictionary(c, f_min, f_W, f_H);
					}
					else
					{
						ISizedControl_ResizeControl_NormalControl_NoDictionary(c, f_min, f_W, f_H);
					}
				}
				if (c is ISizedControl)
				{
					ISizedControl_FixCompensativeControl_Recursive(nomeForm, c);
				}
			}
		}

		#endregion

		#region      Funzioni di SetPropertyLayout

		/// <summary>
		/// Applies one general attribute. Names not listed fall through with no effect, so
		/// control-specific attributes are left for the IRestyleControl calls in SetPropertyLayout.
		/// </summary>
		private void SetGeneralPropertyLayout(String nomeForm, System.Windows.Forms.Control widget_com, string attrName, string attrValue, float f_min, float f_W, float f_H, bool set_land_port_layout, bool only_rotate)
		{
			switch (attrName)
			{
				case "color":
					widget_com.BackColor = Utility.StringToColor(attrValue);
					break;
				case "dimension":
					Size size = Utility.StringToSize(widget_com.Size, attrValue);
					// Clears saved values first, so the forced-size path runs instead of restoring
					// an older size.
					this.ISizedControl_ResizeControl_Dictionary_Dimension_Clear_OnlyControl(nomeForm, widget_com);
					if (widget_com is ISizedControl)
					{
						// The first call forces the given size; it does not save w, so the second
						// call then scales that size by the current factors. For example, 200x50
						// with factors of 1.28 gives 256x64.
						this.ISizedControl_ResizeControl_Recursive(nomeForm, widget_com, 0f, 0f, 0f, size);
						this.ISizedControl_ResizeControl_Recursive(nomeForm, widget_com, f_min, f_W, f_H, Size.Empty);
					}
					else
					{
						this.ISizedControl_ResizeControl_NormalControl(nomeForm, widget_com, 0, 0, 0, size);
						this.ISizedControl_ResizeControl_NormalControl(nomeForm, widget_com, f_min, f_W, f_H, Size.Empty);
					}
					// Pins the result, with its position, fonts and children, so the child-scaling
					// pass at the end of ResizeAllComponents restores it instead of scaling it
					// again.
					ISizedControl_ResizeControl_Recursive_Save(nomeForm, widget_com);
					break;
				case "location":
					// The old saved position is dropped, the new one is scaled by the factors and
					// then saved, so later passes put the control back there unchanged.
					this.ISizedControl_ResizeControl_Clear_Location(nomeForm, widget_com);
					if (widget_com is ISizedControl)
					{
						((ISizedControl)widget_com).MoveControl(Utility.StringToLocation(attrValue), f_min, f_W, f_H);
						((ISizedControl)widget_com).SetMoved(true);
					}
					else
					{
						widget_com.Location = Utility.GetMoved(Utility.StringToLocation(attrValue), f_W, f_H);
					}
					this.ISizedControl_ResizeControl_Save_Location(nomeForm, widget_com);
					break;
				case "font":
					// Sets the text color.
					widget_com.ForeColor = Utility.StringToColor(attrValue);
					break;
				case "fontsize":
					// modifica per fontsize
					float fontSize = Utility.StringToFontSize(attrValue);
					if (widget_com is ISizedControl)
					{
						ISizedControl widget = (ISizedControl)widget_com;
						List<System.Drawing.Font> listFonts = widget.GetControlsFont();
						List<float> listNewFontSizes = new List<float>();
						for (int i = 0; i < listFonts.Count; i++)
						{
							listNewFontSizes.Add(fontSize);
						}
					}
					else
					{
						// The two-argument Font constructor uses Regular style, so a fontstyle
						// attribute earlier on the same element is lost; attributes apply in
						// document order.
						widget_com.Font = new System.Drawing.Font(widget_com.Font.FontFamily, Utility.StringToFontSize(attrValue));
					}
					break;
				case "fontstyle":
					// Only one style applies at a time. An unknown value leaves the default
					// FontStyle, which is Regular, and the current size and family are kept.
					System.Drawing.FontStyle fontStyle = new System.Drawing.FontStyle();
					switch (attrValue)
					{
						case "Bold":
							fontStyle = System.Drawing.FontStyle.Bold;
							break;
						case "Italic":
							fontStyle = System.Drawing.FontStyle.Italic;
							break;
						case "Regular":
							fontStyle = System.Drawing.FontStyle.Regular;
							break;
						case "Strikeout":
							fontStyle = System.Drawing.FontStyle.Strikeout;
							break;
						case "Underline":
							fontStyle = System.Drawing.FontStyle.Underline;
							break;
					}
					widget_com.Font = new System.Drawing.Font(widget_com.Font.FontFamily, widget_com.Font.Size, fontStyle);
					break;
				case "text":
					widget_com.Text = attrValue;
					break;
				// Only "1" and "0" change visibility; any other value leaves it as it is.
				case "visible":
					switch (attrValue)
					{
						case "1":
							widget_com.Visible = true;
							break;
						case "0":
							widget_com.Visible = false;
							break;
					}
					break;
				case "Margin.Top":
					widget_com.Margin = new System.Windows.Forms.Padding(widget_com.Margin.Left, Utility.StringToMarginSize(attrValue), widget_com.Margin.Right, widget_com.Margin.Bottom);
					break;
				case "Margin.Left":
					widget_com.Margin = new System.Windows.Forms.Padding(Utility.StringToMarginSize(attrValue), widget_com.Margin.Top, widget_com.Margin.Right, widget_com.Margin.Bottom);
					break;
				case "Margin.Bottom":
					widget_com.Margin = new System.Windows.Forms.Padding(widget_com.Margin.Left, widget_com.Margin.Top, widget_com.Margin.Right, Utility.StringToMarginSize(attrValue));
					break;
				case "Margin.Right":
					widget_com.Margin = new System.Windows.Forms.Padding(widget_com.Margin.Left, widget_com.Margin.Top, Utility.StringToMarginSize(attrValue), widget_com.Margin.Bottom);
					break;
				case "Padding.Top":
					widget_com.Padding = new System.Windows.Forms.Padding(widget_com.Padding.Left, Utility.StringToMarginSize(attrValue), widget_com.Padding.Right, widget_com.Padding.Bottom);
					break;
				case "Padding.Left":
					widget_com.Padding = new System.Windows.Forms.Padding(Utility.StringToMarginSize(attrValue), widget_com.Padding.Top, widget_com.Padding.Right, widget_com.Padding.Bottom);
					break;
				case "Padding.Bottom":
					widget_com.Padding = new System.Windows.Forms.Padding(widget_com.Padding.Left, widget_com.Padding.Top, widget_com.Padding.Right, Utility.StringToMarginSize(attrValue));
					break;
				case "Padding.Right":
					widget_com.Padding = new System.Windows.Forms.Padding(widget_com.Padding.Left, widget_com.Padding.Top, Utility.StringToMarginSize(attrValue), widget_com.Padding.Bottom);
					break;
				// An unknown dock value leaves Dock unchanged.
				case "dock":
					switch (attrValue)
					{
						case "Top":
							widget_com.Dock = System.Windows.Forms.DockStyle.Top;
							break;
						case "Bottom":
							widget_com.Dock = System.Windows.Forms.DockStyle.Bottom;
							break;
						case "Right":
							widget_com.Dock = System.Windows.Forms.DockStyle.Right;
							break;
						case "Left":
							widget_com.Dock = System.Windows.Forms.DockStyle.Left;
							break;
						case "Fill":
							widget_com.Dock = System.Windows.Forms.DockStyle.Fill;
							break;
						case "None":
							widget_com.Dock = System.Windows.Forms.DockStyle.None;
							break;
					}
					break;
				case "anchor":
					// Anchor is reset and then rebuilt by a case-insensitive substring search:
					// "TopLeft" and "top,left" both give Top|Left. A value containing none of the
					// four words leaves None.
					widget_com.Anchor = AnchorStyles.None;
					if (attrValue.ToLower().Contains("top"))
					{
						widget_com.Anchor |= AnchorStyles.Top;
					}
					if (attrValue.ToLower().Contains("left"))
					{
						widget_com.Anchor |= AnchorStyles.Left;
					}
					if (attrValue.ToLower().Contains("bottom"))
					{
						widget_com.Anchor |= AnchorStyles.Bottom;
					}
					if (attrValue.ToLower().Contains("right"))
					{
						widget_com.Anchor |= AnchorStyles.Right;
					}
					break;
				case "parent":
					// The Dictionary indexer throws KeyNotFoundException for an unknown name;
					// SetPropertyLayout catches it and traces it.
					Control parentcontrol = ((Control)this.oggettiForm[attrValue]);
					if (parentcontrol != null)
					{
						widget_com.Parent = parentcontrol;
					}
					break;
				// Movable only when the value is exactly "1"; any other value turns it off.
				case "set_movable":
					if (widget_com is IAX4MovableControl)
					{
						((IAX4MovableControl)widget_com).SetMovableElement(attrValue == "1");
					}
					break;
			}
		}

		/// <summary>
		/// Applies one XML attribute: first the general properties, then the IRestyleControl hooks,
		/// which can handle names the general switch ignores. Any exception is traced and skipped,
		/// so one bad attribute does not stop the others on the same element.
		/// </summary>
		private void SetPropertyLayout(String nomeForm, System.Windows.Forms.Control widget_com, XmlAttribute attr, float f_min, float f_W, float f_H, bool set_land_port_layout, bool only_rotate)
		{
			try
			{
				string attrName = attr.Name;
				string attrValue = attr.Value;

				this.SetGeneralPropertyLayout(nomeForm, widget_com, attrName, attrValue, f_min, f_W, f_H, set_land_port_layout, only_rotate);

				if (widget_com is IRestyleControl)
				{
					((IRestyleControl)widget_com).InsertPersonalStyleImageFromStyleFile(attrName, attrValue, path_images);
					((IRestyleControl)widget_com).SetPropertyLayout(attrName, attrValue, path_images);
				}
			}
			catch (Exception e)
			{
				PrintDebugTrace("ERROR SetPropertyLayout: " + e.ToString());
			}
		}

		#endregion

		#region      Other methods
		/// <summary>
		/// Does nothing when no log tracer was given.
		/// </summary>
		private void PrintDebugTrace(string message)
		{
			if (this.logTracer != null)
			{
				this.logTracer.Trace_Debug(message);
			}
		}
		#endregion

		#endregion
	}
	//--------------------------------------------------------------------------
}
