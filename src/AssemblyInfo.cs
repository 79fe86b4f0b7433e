namespace DeepL.Models.TextTranslation
{
    class AssemblyInfo
    {
    }
}
