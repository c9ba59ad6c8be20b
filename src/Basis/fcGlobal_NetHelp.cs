/*
 * Finds and opens a module's CHM help file in the Hilfe folder beside the program. The file is
 * named after the Enums.Module member for the number, or after the number itself if no member
 * matches; for example, 99 with no member gives Hilfe\99.chm.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;

namespace Pelsaria.PelsaLin.Basis
{
	// je Modul eine Hilfedatei im Ordner "Hilfe" neben dem Programm
	public static class fcGlobal_NetHelp
	{
		public static SalString GetHilfePfad(SalNumber nModul)
		{
			string name = Enum.IsDefined(typeof(Enums.Module), (int)nModul) ? ((Enums.Module)(int)nModul).ToString() : nModul.ToString(0).Value;
			return Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Hilfe"), name + ".chm");
		}

		public static SalBoolean ShowHelp(SalNumber nModul, SalNumber nHilfeNr)
		{
			string pfad = GetHilfePfad(nModul);
			if (!File.Exists(pfad))
			{
				Int.MessageInfo(Int.NLSStrReplaceX(Int.NLSTranslate("Die Hilfedatei ##1 ist nicht vorhanden."), pfad));
				return false;
			}
			Form owner = Form.ActiveForm;
			// A Null or zero topic opens the file's start page; any other number is passed as a
			// topic ID.
			if (nHilfeNr.IsNull || nHilfeNr == 0)
				Help.ShowHelp(owner, pfad);
			else
				Help.ShowHelp(owner, pfad, HelpNavigator.TopicId, nHilfeNr.ToString(0).Value);
			return true;
		}
	}
}
