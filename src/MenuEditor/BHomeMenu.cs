using System;
namespace aMPedConfig.MenuEditor
{
    /// <summary>
    /// Pairs a menu's display name with the file it is stored in. ToString returns the name so the
    /// object can be placed directly in a list control and show that name.
    /// </summary>
    class BHomeMenu
    {
        private string name;
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string file;
        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        public string FileName
        {
            get { return file; }
            set { file = value; }
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return name;
        }

    }
}
