using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.General
{
	// Dokumentenarchiv (DMS): die Schlagworte eines archivierten Reports
	public class fcGlobal_DMSArchiv
	{
		// "DT=<Dokumentart>;" und die Schlagworte "Name=Wert;", leere Werte entfallen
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
