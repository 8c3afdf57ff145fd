/// <summary>
/// Selectable template item exposing TemplateData both through a method and a property.
/// </summary>
internal interface ISelectableTemplate
{
    void Select(bool select);

    TemplateData GetData();

    TemplateData data { get; }
}
