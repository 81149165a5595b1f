/*
 * Serves the event-adding page by returning its default view, with no model passed.
 */
using pririvex.Models;
using System.Data.SqlClient;
using System.Web;
using System.Web.Mvc;

namespace pririvex.Controllers
{
    public class AddeventController : Controller
    {
        public ActionResult Addevent()
        {
            return View();
        }
    }
}
