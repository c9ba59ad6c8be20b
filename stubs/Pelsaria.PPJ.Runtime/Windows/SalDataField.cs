// Stand-in for the Pelsaria.PPJ.Runtime converter runtime: SAL window class SalDataField, written from its callers.
using System;
using System.Windows.Forms;

namespace Pelsaria.PPJ.Runtime.Windows {
	public class SalDataField : TextBox, ISalWindow, Sql.ISqlBindable {
		// SAL data field: a value of its DataType shown as text; SAM_AnyEdit on each edit, SAM_Validate when a changed
		// field loses the focus, SAM_SetFocus/SAM_KillFocus, SAM_DoubleClick.
		private bool programmatic;
		private bool edited;

		public SalDataField() {
			BorderStyle = BorderStyle.Fixed3D;
		}

		public DataType DataType { get; set; } = DataType.String;

		/// <summary>Input mask (a SAL picture such as "9999"); kept for the field, input is checked by SAM_Validate.</summary>
		public string EditMask { get; set; } = "";

		/// <summary>Display format (a SAL picture such as "#,##0.00" or "dd.MM.yyyy"); empty shows the plain value.</summary>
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

		#region SAL window (common to every SAL window class)
		public event WindowActionsEventHandler WindowActions;
		public Delegate[] GetWindowActionHandlers() => WindowActions?.GetInvocationList() ?? new Delegate[0];
		public virtual SalNumber DefaultWindowAction(WindowActionsEventArgs e) => SalWindowDefaults.Action(this, e);
		public SalNumber SendMessage(SalNumber msg, SalNumber wParam, SalNumber lParam) => SalMessaging.Send(this, (int)msg, wParam, lParam);
		public SalBoolean DisableWindow() { Enabled = false; return true; }
		public SalBoolean SetFocus() => SalWindowDefaults.SetFocus(this);
		public SalNumber ToNumber() => Sal.WindowHandleToNumber(this);
		#endregion
	}
}
