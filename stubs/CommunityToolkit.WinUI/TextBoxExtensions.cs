// Stand-in for CommunityToolkit.WinUI's TextBoxExtensions (package not served here): only the
// attached properties Regex, ValidationMode and IsValid, which the dialogs set in XAML and code and
// read through GetIsValid, and the nested enums that the generated type info names.
using System;
using System.Text.RegularExpressions;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace CommunityToolkit.WinUI;

public static class TextBoxExtensions
{
    /// <summary>
    /// What happens to text that fails validation: Dynamic puts back the last valid text after an
    /// edit; the others (the program uses only Dynamic) only clear IsValid.
    /// </summary>
    public enum ValidationMode
    {
        Normal,
        Forced,
        Dynamic,
    }

    public enum ValidationType
    {
        Custom,
        Email,
        Number,
        Decimal,
        Characters,
        PhoneNumber,
    }

    public static readonly DependencyProperty RegexProperty = DependencyProperty.RegisterAttached(
        "Regex", typeof(string), typeof(TextBoxExtensions), new PropertyMetadata(null, OnRuleChanged));

    public static readonly DependencyProperty ValidationModeProperty = DependencyProperty.RegisterAttached(
        "ValidationMode", typeof(ValidationMode), typeof(TextBoxExtensions), new PropertyMetadata(ValidationMode.Normal, OnRuleChanged));

    /// <summary>
    /// Whether the text matches the rule; kept up to date before the text box's later TextChanged
    /// handlers run. A text box without a rule is valid.
    /// </summary>
    public static readonly DependencyProperty IsValidProperty = DependencyProperty.RegisterAttached(
        "IsValid", typeof(bool), typeof(TextBoxExtensions), new PropertyMetadata(true));

    private static readonly DependencyProperty LastValidTextProperty = DependencyProperty.RegisterAttached(
        "LastValidText", typeof(string), typeof(TextBoxExtensions), new PropertyMetadata(null));

    public static string GetRegex(TextBox textBox)
    {
        return (string)textBox.GetValue(RegexProperty);
    }

    public static void SetRegex(TextBox textBox, string value)
    {
        textBox.SetValue(RegexProperty, value);
    }

    public static ValidationMode GetValidationMode(TextBox textBox)
    {
        return (ValidationMode)textBox.GetValue(ValidationModeProperty);
    }

    public static void SetValidationMode(TextBox textBox, ValidationMode value)
    {
        textBox.SetValue(ValidationModeProperty, value);
    }

    /// <summary>
    /// Callable both as TextBoxExtensions.GetIsValid(textBox) and as textBox.GetIsValid().
    /// </summary>
    public static bool GetIsValid(this TextBox textBox)
    {
        return (bool)textBox.GetValue(IsValidProperty);
    }

    private static void OnRuleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not TextBox textBox)
        {
            return;
        }

        // Removing first keeps a single subscription however many rule properties are set.
        textBox.TextChanged -= TextBox_TextChanged;
        textBox.TextChanged += TextBox_TextChanged;
        Validate(textBox, false);
    }

    private static void TextBox_TextChanged(object sender, TextChangedEventArgs e)
    {
        Validate((TextBox)sender, true);
    }

    private static void Validate(TextBox textBox, bool edited)
    {
        string pattern = GetRegex(textBox);
        if (string.IsNullOrEmpty(pattern))
        {
            textBox.SetValue(IsValidProperty, true);
            return;
        }

        string text = textBox.Text ?? string.Empty;
        bool valid = Regex.IsMatch(text, pattern);
        if (valid)
        {
            textBox.SetValue(LastValidTextProperty, text);
        }
        else if (edited && text.Length > 0 && GetValidationMode(textBox) == ValidationMode.Dynamic
            && textBox.GetValue(LastValidTextProperty) is string lastValid)
        {
            // The caret goes back by as many characters as the rejected edit added.
            int caret = textBox.SelectionStart - (text.Length - lastValid.Length);
            textBox.Text = lastValid;
            textBox.SelectionStart = Math.Clamp(caret, 0, lastValid.Length);
            valid = true;
        }

        textBox.SetValue(IsValidProperty, valid);
    }
}
