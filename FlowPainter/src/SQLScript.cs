/*
 * Holds the settings for one SQL script run: server, database, user and password as Value objects,
 * plus the script text and a connection string. Every setter stores the new value first and then
 * raises ItemChangedEvent with this object as sender, so listeners always read the updated state.
 * The event fires even when the same value is assigned again. ToString returns the script text, so
 * wherever the object is shown as text, the script appears.
 */
using System.Drawing.Design;

using System.Windows.Forms.Design;




namespace FlowPainter

{
    class SQLScript

    {

        private Value _server;

        private Value _database;

        private Value _user;

        private Value _pwd;

        private string _script;

        private string _connectionString;



        /// <summary>
        /// Listeners receive only the sender, so they must read the properties themselves to learn
        /// what changed.
        /// </summary>
        public delegate void ItemChangedHandler(object sender);



        public event ItemChangedHandler ItemChangedEvent;



        public  SQLScript() { }



        public Value Server

        {

            get

            {

                return _server;

            }

            set

            {

                _server = value;

                // The null check lets the setter run when nothing has subscribed. All six setters
                // follow this same store-then-notify order.
                if (ItemChangedEvent != null)

                {

                    ItemChangedEvent(this);

                }

            }

        }



        public Value Database

        {

            get

            {

                return _database;

            }

            set

            {

                _database = value;

                if (ItemChangedEvent != null)

                {

                    ItemChangedEvent(this);

                }

            }

        }



        public Value User

        {

            get

            {

                return _user;

            }

            set

            {

                _user = value;

                if (ItemChangedEvent != null)

                {

                    ItemChangedEvent(this);

                }

            }

        }



        public Value Password

        {

            get

            {

                return _pwd;

            }

            set

            {

                _pwd = value;

                if (ItemChangedEvent != null)

                {

                    ItemChangedEvent(this);

                }

            }

        }



        public string Script

        {

            get

            {

                return _script;

            }

            set

            {

                _script = value;

                if (ItemChangedEvent != null)

                {

                    ItemChangedEvent(this);

                }

            }

        }



        public string ConnectionString

        {

            get

            {

                return _connectionString;

            }

            set

            {

                _connectionString = value;

                if (ItemChangedEvent != null)

                {

                    ItemChangedEvent(this);

                }

            }

        }



        /// <summary>
        /// Returns the raw script field, which stays null until Script is set.
        /// </summary>
        public override string ToString()

        {

            return _script;

        }

    }

}
