using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	/// <summary>The document archive (DMS) as the reports address it: the keywords a report is filed under.</summary>
	public class fcGlobal_DMSArchiv
	{
		/// <summary>
		/// The keyword list of an archived report: the document type (DT) and the report's keywords ("GJ=2025;VD=...;"),
		/// each "name=value" ended by ";", empty values left out.
		/// </summary>
		public SalString DMS_ErzeugeSchlagworteX(SalString sSchlagworte, SalNumber nDokumentArt)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("DT=").Append(nDokumentArt.ToString(0)).Append(';');
			foreach (string teil in ((string)sSchlagworte).Split(';'))
			{
				int gleich = teil.IndexOf('=');
				if (gleich > 0 && gleich < teil.Length - 1)
					sb.Append(teil.Trim()).Append(';');
			}
			return sb.ToString();
		}
	}
}
