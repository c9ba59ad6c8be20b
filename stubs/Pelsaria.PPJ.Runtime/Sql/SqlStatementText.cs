// Ersatz für Pelsaria.PPJ.Runtime: macht aus den :Bindungen und INTO :Zielen einer SAL-Anweisung PostgreSQL-Text.
using System;
using System.Collections.Generic;
using System.Text;

namespace Pelsaria.PPJ.Runtime.Sql
{
	internal sealed class SqlStatementText
	{
		private readonly List<int> positions = new List<int>();

		private SqlStatementText(string salText)
		{
			SalText = salText;
		}

		internal string SalText { get; }
		internal string CommandText { get; private set; }

		internal List<string> Inputs { get; } = new List<string>();

		internal List<string> Targets { get; } = new List<string>();

		internal int ToSalPosition(int commandPosition)
		{
			if (commandPosition < 1 || positions.Count == 0)
				return 0;
			return positions[Math.Min(commandPosition, positions.Count) - 1];
		}

		internal static SqlStatementText Parse(string text)
		{
			SqlStatementText st = new SqlStatementText(text ?? "");
			st.Build();
			return st;
		}

		private void Build()
		{
			string s = SalText;
			StringBuilder sb = new StringBuilder(s.Length);
			int i = 0;
			while (i < s.Length)
			{
				char c = s[i];
				if (c == '\'' || c == '"')
				{
					int end = SkipQuoted(s, i, c);
					Copy(sb, i, end);
					i = end;
				}
				else if (c == '-' && At(s, i + 1) == '-')
				{
					int end = s.IndexOf('\n', i);
					end = end < 0 ? s.Length : end;
					Copy(sb, i, end);
					i = end;
				}
				else if (c == '/' && At(s, i + 1) == '*')
				{
					int end = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
					end = end < 0 ? s.Length : end + 2;
					Copy(sb, i, end);
					i = end;
				}
				else if (c == ':' && (At(s, i + 1) == ':' || At(s, i + 1) == '='))
				{
					Copy(sb, i, i + 2);
					i += 2;
				}
				else if (c == ':' && IsNameStart(At(s, i + 1)))
				{
					string name;
					int end = ReadBind(s, i, out name);
					int n = IndexOfName(Inputs, name);
					if (n < 0)
					{
						Inputs.Add(name);
						n = Inputs.Count - 1;
					}
					Append(sb, "$" + (n + 1), i);
					i = end;
				}
				else if (IsNameStart(c))
				{
					int end = i;
					while (end < s.Length && IsNamePart(s[end]))
						end++;
					if (end - i == 4 && string.Compare(s, i, "INTO", 0, 4, StringComparison.OrdinalIgnoreCase) == 0)
					{
						int listEnd = ReadTargets(s, end);
						if (listEnd > end)
						{
							Append(sb, " ", i);
							i = listEnd;
							continue;
						}
					}
					Copy(sb, i, end);
					i = end;
				}
				else
				{
					Copy(sb, i, i + 1);
					i++;
				}
			}
			CommandText = sb.ToString();
		}

		private int ReadTargets(string s, int start)
		{
			int j = SkipSpace(s, start);
			if (At(s, j) != ':' || !IsNameStart(At(s, j + 1)))
				return start;
			int end = start;
			while (true)
			{
				string name;
				end = ReadBind(s, j, out name);
				Targets.Add(name);
				int k = SkipSpace(s, end);
				if (At(s, k) != ',')
					break;
				k = SkipSpace(s, k + 1);
				if (At(s, k) != ':' || !IsNameStart(At(s, k + 1)))
					break;
				j = k;
			}
			return end;
		}

		private static int ReadBind(string s, int colon, out string name)
		{
			int i = colon + 1;
			StringBuilder sb = new StringBuilder();
			while (true)
			{
				while (i < s.Length && IsNamePart(s[i]))
					sb.Append(s[i++]);
				if (At(s, i) == '.' && IsNameStart(At(s, i + 1)))
				{
					sb.Append('.');
					i++;
					continue;
				}
				break;
			}
			if (At(s, i) == '[')
			{
				int close = s.IndexOf(']', i);
				if (close > i)
				{
					sb.Append('[').Append(s.Substring(i + 1, close - i - 1).Trim()).Append(']');
					i = close + 1;
				}
			}
			name = sb.ToString();
			return i;
		}

		private static int SkipQuoted(string s, int start, char quote)
		{
			int i = start + 1;
			while (i < s.Length)
			{
				if (s[i] == quote)
				{
					if (At(s, i + 1) == quote)
					{
						i += 2;
						continue;
					}
					return i + 1;
				}
				i++;
			}
			return s.Length;
		}

		private static int SkipSpace(string s, int i)
		{
			while (i < s.Length && char.IsWhiteSpace(s[i]))
				i++;
			return i;
		}

		private static int IndexOfName(List<string> names, string name)
		{
			for (int i = 0; i < names.Count; i++)
				if (string.Equals(names[i], name, StringComparison.OrdinalIgnoreCase))
					return i;
			return -1;
		}

		private void Copy(StringBuilder sb, int from, int to)
		{
			for (int i = from; i < to && i < SalText.Length; i++)
			{
				sb.Append(SalText[i]);
				positions.Add(i);
			}
		}

		private void Append(StringBuilder sb, string text, int salPosition)
		{
			sb.Append(text);
			for (int i = 0; i < text.Length; i++)
				positions.Add(salPosition);
		}

		private static char At(string s, int i)
		{
			return i >= 0 && i < s.Length ? s[i] : '\0';
		}

		internal static bool IsNameStart(char c)
		{
			return char.IsLetter(c) || c == '_';
		}

		internal static bool IsNamePart(char c)
		{
			return char.IsLetterOrDigit(c) || c == '_';
		}
	}
}
