namespace ASP {

    /// <summary>
    /// The application class that the compiled views name; Global.asax makes the same class from
    /// MvcApplication when the site starts.
    /// </summary>
    public class global_asax : VALSATRA.LISWeb.MvcApplication {
    }
}
