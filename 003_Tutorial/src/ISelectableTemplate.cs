internal interface ISelectableTemplate
{
    void Select(bool select);

    TemplateData GetData();
}
