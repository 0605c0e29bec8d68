/// <summary>The create-profile page's class: the page that hands a profile to TemplateView.</summary>
public class CreateProfile : FT.BasePage
{
}
