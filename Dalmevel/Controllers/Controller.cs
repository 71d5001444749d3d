using System;
using Dalmevel.DataModel.Interfaces;

namespace Dalmevel.Controllers
{
    /// <summary>
    /// Base class holding the class factory that derived controllers use to get their
    /// collaborators.
    /// </summary>
    public class Controller
    {
        protected IClassFactory ClassFactory { get; set; }

        /// <summary>
        /// initializes a new instance of the Controller class.
        /// </summary>
        public Controller(IClassFactory classFactory)
        {
            if (classFactory == null)
            {
                throw new ArgumentNullException("classFactory");
            }

            ClassFactory = classFactory;
        }
    }
}
