namespace ASP {

    /// <summary>
    /// The application class that the compiled views name.
    /// </summary>
    public class global_asax : VALSATRA.LISWeb.MvcApplication {
    }
}
