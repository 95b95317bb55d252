/*
 * Template engine token kinds: code, evaluated expression, and literal text.
 */
namespace XLua.TemplateEngine
{
    public enum TokenType
    {
        Code,
        Eval,
        Text,
    }
}
