// Ersatz für Pelsaria.PPJ.Runtime: die SAL-Fensterklasse SalDataField (Datenfeld: SAM_AnyEdit, SAM_Validate beim
// Verlassen nach einer Änderung, SAM_SetFocus/SAM_KillFocus, SAM_DoubleClick).
using System;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows {
	public class SalDataField : TextBox, ISalWindow, Sql.ISqlBindable {
		private bool programmatic;
		private bool edited;

		public SalDataField() {
			BorderStyle = BorderStyle.Fixed3D;
		}

		public DataType DataType { get; set; } = DataType.String;

		public string EditMask { get; set; } = "";

		public string Format { get; set; } = "";

		public new string Text {
			get => base.Text;
			set {
				programmatic = true;
				try {
					base.Text = value ?? "";
				} finally {
					programmatic = false;
				}
			}
		}

		public SalNumber Number {
			get => base.Text.Trim().Length == 0 ? SalNumber.Null : ((SalString)base.Text).ToNumber();
			set => Text = value.IsNull ? "" : (Format.Length > 0 ? value.Value.ToString(Format) : value.ToString());
		}

		public SalDateTime DateTime {
			get => ((SalString)base.Text).ToDate();
			set => Text = value.IsNull ? "" : value.Value.ToString(Format.Length > 0 ? Format : "dd.MM.yyyy");
		}

		public SalBoolean IsEmpty() => base.Text.Trim().Length == 0;
		public SalBoolean ClearField() { Text = ""; edited = false; return true; }
		public SalBoolean IsModified() => edited;
		public SalBoolean SetModified(SalBoolean modified) { edited = modified; return true; }
		public SalWindowHandle ToWindowHandle() => this;

		protected override void OnTextChanged(EventArgs e) {
			base.OnTextChanged(e);
			if (!programmatic) {
				edited = true;
				SalMessaging.Send(this, Sys.SAM_AnyEdit, 0, 0);
			}
		}

		protected override void OnEnter(EventArgs e) {
			base.OnEnter(e);
			SalMessaging.Send(this, Sys.SAM_SetFocus, 0, 0);
		}

		protected override void OnValidating(System.ComponentModel.CancelEventArgs e) {
			base.OnValidating(e);
			if (edited) {
				SalNumber r = SalMessaging.SendRaw(this, Sys.SAM_Validate, 0, 0);
				if (!r.IsNull && r == 0) {
					e.Cancel = true;
					return;
				}
				edited = false;
			}
		}

		protected override void OnLeave(EventArgs e) {
			base.OnLeave(e);
			SalMessaging.Send(this, Sys.SAM_KillFocus, 0, 0);
		}

		protected override void OnDoubleClick(EventArgs e) {
			base.OnDoubleClick(e);
			SalMessaging.Send(this, Sys.SAM_DoubleClick, 0, 0);
		}

		object Sql.ISqlBindable.GetSqlValue() {
			switch (DataType) {
				case DataType.Number: return Number.ToObject();
				case DataType.DateTime: return DateTime.ToObject();
				default: return IsEmpty() ? null : base.Text;
			}
		}

		void Sql.ISqlBindable.SetSqlValue(object value) {
			switch (DataType) {
				case DataType.Number: Number = SalNumber.FromObject(value); break;
				case DataType.DateTime: DateTime = SalDateTime.FromObject(value); break;
				default: Text = value == null || value is DBNull ? "" : Convert.ToString(value); break;
			}
		}

		public event WindowActionsEventHandler WindowActions;
		public Delegate[] GetWindowActionHandlers() => WindowActions?.GetInvocationList() ?? new Delegate[0];
		public virtual SalNumber DefaultWindowAction(WindowActionsEventArgs e) => SalWindowDefaults.Action(this, e);
		public SalNumber SendMessage(SalNumber msg, SalNumber wParam, SalNumber lParam) => SalMessaging.Send(this, (int)msg, wParam, lParam);
		public SalBoolean DisableWindow() { Enabled = false; return true; }
		public SalBoolean SetFocus() => SalWindowDefaults.SetFocus(this);
		public SalNumber ToNumber() => Sal.WindowHandleToNumber(this);
	}
}
