using System;

namespace Cydenia.Tools;

/// <summary>
/// Guesses whether copied text is a password. Any failed rule returns false.
/// </summary>
internal static class PasswordHeuristics
{
    // Heuristics:
    // - 8..64 chars
    // - No whitespace
    // - At least 3 classes: lower, upper, digit, symbol
    // - Not a URL, e-mail address or file path
    // - Char variety + Shannon entropy threshold
    public static bool LooksLikePassword(string text)
    {
        if (string.IsNullOrEmpty(text)) return false;

        // Trimmed before the length check, so surrounding whitespace does not reject. Length
        // counts UTF-16 chars.
        string s = text.Trim();
        if (s.Length < 8 || s.Length > 64) return false;

        // Reject whitespace (valid passwords usually have none)
        foreach (char c in s)
        {
            if (char.IsWhiteSpace(c)) return false;
        }

        // Very quick exclusions
        if (IsUrl(s) || IsEmail(s) || IsFileSystemPath(s)) return false;

        // Character classes
        bool hasLower = false, hasUpper = false, hasDigit = false, hasSymbol = false;
        foreach (char c in s)
        {
            if (char.IsLower(c)) hasLower = true;
            if (char.IsUpper(c)) hasUpper = true;
            if (char.IsDigit(c)) hasDigit = true;
            // Symbol means anything not a letter or digit. Letters that are neither upper nor
            // lower case add to no class.
            if (!char.IsLetterOrDigit(c)) hasSymbol = true;
        }

        int classes = (hasLower ? 1 : 0) + (hasUpper ? 1 : 0) + (hasDigit ? 1 : 0) + (hasSymbol ? 1 : 0);
        if (classes < 3) return false;

        // Reject strings that are mostly repeats (e.g. "aaaaaaaa")
        if (DistinctCharRatio(s) < 0.5) return false;

        // Entropy check
        double entropy = ShannonEntropyPerChar(s);
        // "Aa1!Aa1!" has 4 equally frequent chars, giving 2 bits, so it is rejected here. Six
        // equally frequent chars give about 2.58 and pass.
        if (entropy < 2.5) return false;

        return true;
    }

    private static bool IsUrl(string s)
    {
        // basic containment checks are fine for heuristics
        return s.Contains("://") || s.StartsWith("www.", StringComparison.OrdinalIgnoreCase)
               || s.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase);
    }

    private static bool IsEmail(string s)
    {
        // simple check: '@' with domain-ish tail and no whitespace
        return EmailRegex.IsMatch(s);
    }

    private static bool IsFileSystemPath(string s)
    {
        // Windows drive path or UNC
        if (s.Length >= 3 && char.IsLetter(s[0]) && s[1] == ':' && (s[2] == '\\' || s[2] == '/'))
            return true;
        if (s.StartsWith("\\\\")) // UNC
            return true;

        // Path separators inside (feels like a folder path)
        return s.Contains('\\');
    }

    private static double DistinctCharRatio(string s)
    {
        var set = new System.Collections.Generic.HashSet<char>(s);
        // The length is at least 8 here, so there is no division by zero.
        return (double)set.Count / s.Length;
    }

    private static double ShannonEntropyPerChar(string s)
    {
        // counts map
        var counts = new System.Collections.Generic.Dictionary<char, int>();
        foreach (char c in s)
        {
            if (counts.TryGetValue(c, out int v)) counts[c] = v + 1;
            else counts[c] = 1;
        }

        double H = 0;
        foreach (var v in counts.Values)
        {
            double p = (double)v / s.Length;
            H -= p * Math.Log(p, 2);
        }
        return H; // bits/char
    }

    // lightweight email regex
    private static readonly System.Text.RegularExpressions.Regex EmailRegex =
        new System.Text.RegularExpressions.Regex("^[^@\\s]+@[A-Za-z0-9.-]+\\.[A-Za-z]{2,}$",
            System.Text.RegularExpressions.RegexOptions.Compiled);
}
