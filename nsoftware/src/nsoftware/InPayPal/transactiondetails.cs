using App.Certificates;
using System.Drawing.Design;
using System.Resources;
using System.Web.UI;
using System.Web;
namespace nsoftware.InPayPal {
}
