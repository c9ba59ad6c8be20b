using System;
using System.IO;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Basis
{
	/// <summary>The program's help: one help file per module in the folder "Hilfe" next to the program.</summary>
	public static class fcGlobal_NetHelp
	{
		/// <summary>Path of the help file of module <paramref name="nModul"/> (e.g. Hilfe/CIF.chm for 1037).</summary>
		public static SalString GetHilfePfad(SalNumber nModul)
		{
			string name = Enum.IsDefined(typeof(Enums.Module), (int)nModul) ? ((Enums.Module)(int)nModul).ToString() : nModul.ToString(0).Value;
			return Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Hilfe"), name + ".chm");
		}

		/// <summary>Opens the help of module <paramref name="nModul"/> at topic <paramref name="nHilfeNr"/>.</summary>
		public static SalBoolean ShowHelp(SalNumber nModul, SalNumber nHilfeNr)
		{
			string pfad = GetHilfePfad(nModul);
			if (!File.Exists(pfad))
			{
				Int.MessageInfo(Int.NLSStrReplaceX(Int.NLSTranslate("Die Hilfedatei ##1 ist nicht vorhanden."), pfad));
				return false;
			}
			Form owner = Form.ActiveForm;
			if (nHilfeNr.IsNull || nHilfeNr == 0)
				Help.ShowHelp(owner, pfad);
			else
				Help.ShowHelp(owner, pfad, HelpNavigator.TopicId, nHilfeNr.ToString(0).Value);
			return true;
		}
	}
}
