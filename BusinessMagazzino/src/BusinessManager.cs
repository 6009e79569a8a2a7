/*
 * Gives the rest of the program one shared entry point to the database and its data classes.
 * SingleTonInstance creates one LoginClass, one NotifyLogNet and one BusinessManager on first read
 * and keeps them for the whole process. BusinessManager builds a single SqlConnection from the
 * configured connection string, with the |DataDirectory| token replaced by a folder under the
 * working directory. It also creates each data class on first access. Load opens that connection
 * and passes it, together with the manager itself, to every data class through Set. SaveAndClose
 * closes the connection again, and ExecuteSql runs ad hoc queries on it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using DALMagazzino;
using static SharedMagazzino.Common;

namespace BusinessMagazzino
{
	/// <summary>
	/// Static holder of the process-wide instances; each getter creates its object on first read
	/// and returns that same object on every later read.
	/// </summary>
	public class SingleTonInstance
	{
		/// <summary>
		/// Public as well as wrapped by the property, so code may read or assign the field directly
		/// and bypass the lazy creation.
		/// </summary>
		public static LoginClass m_LoginClass=null;
		/// <summary>
		/// Unlike the other two members, this one has a setter: assigning null makes the next read
		/// build a new empty LoginClass, and assigning an object replaces the one every caller
		/// sees.
		/// </summary>
		public static LoginClass LoginClass{
			get{ 
				if (m_LoginClass == null)
				{
					// A new LoginClass starts with empty LogIn, Pwd and xmlConfig until
					// autenticazione succeeds on it.
					m_LoginClass = new LoginClass();
				}
				return m_LoginClass;
			}
			set
			{
				m_LoginClass = value;
			}
		}
		private static NotifyLogNet m_NotifyLogNet = null;
		/// <summary>
		/// Read-only, so once created the same NotifyLogNet is returned for the life of the
		/// process.
		/// </summary>
		public static NotifyLogNet NotifyLogNet
		{
			get
			{ 
				if (m_NotifyLogNet == null)
				{
					m_NotifyLogNet = new NotifyLogNet();
				}
				return m_NotifyLogNet;
			}
		}

		private static BusinessManager m_BusinessManager=null;
		/// <summary>
		/// The shared manager that LoginClass.autenticazione queries through.
		/// </summary>
		public static BusinessManager BusinessManager
		{
			get
			{ 
				if (m_BusinessManager == null)
				{
					// The manager created here has no connection yet, and its m_DataDir is fixed
					// at this moment from the working directory.
					m_BusinessManager = new BusinessManager();
				}
				return m_BusinessManager;
			}
		}

	}
    /// <summary>
    /// Owns the single SqlConnection and one instance of each data class. Load gives all data
    /// classes the same connection, so opening or closing it here affects all of them.
    /// </summary>
    public class BusinessManager
    {
		/// <summary>
		/// Created only by the Connection property. ExecuteSql and SaveAndClose read this field
		/// directly, so it is still null until that property or Load has run.
		/// </summary>
		private SqlConnection m_Connection=null;

		#region Esegue select di qualunque tipo
		/// <summary>
		/// Runs any text command on the shared connection and returns only the first result table;
		/// any further tables from a batch of statements are dropped.
		/// </summary>
		public virtual DataTable ExecuteSql(string newSql)
		{
			DataSet dataset=SqlHelper.ExecuteDataset(m_Connection, CommandType.Text, newSql);
			// A null DataSet or one without tables is reported as an exception rather than as an
			// empty result, so callers get either a table or a throw.
			if (dataset != null && dataset.Tables.Count>0)
				return dataset.Tables[0];
			else throw new Exception("ERRORE NELLA QUERY: GetEntrys");
		}
		/// <summary>
		/// Backing fields for the lazily created data classes; each stays null until its property
		/// is first read.
		/// </summary>
		private Carriers m_Carriers=null;
		private Log m_Log=null;
		private Users m_Users=null;
		private Customers m_Customers=null;
		private Articles m_Articles=null;
		private Movements m_Movements=null;
		private Suppliers m_Suppliers=null;
		private UnityOfMeasures m_UnityOfMeasures=null;
		private Stores m_Stores=null;
		private Inventories m_Inventories=null;
		private StockValues m_StockValues=null;
		private IvaCodes m_IvaCodes=null;
		private Payments m_Payments=null;
		private Cap m_Cap=null;
		private ParameterProducts m_ParameterProducts=null;
		private DetailsParameterProducts m_DetailsParameterProducts=null;
		private WarehouseCauses m_WarehouseCauses=null;
		private ArticlesXParameterProducts m_ArticlesXParameterProducts=null;
		private DetailsInventory m_DetailsInventories=null;
		private MovementsDetails m_MovementsDetails=null;
		private OffersCustomersDetails m_OffersCustomersDetails=null;
		private Configuration m_Configuration=null;
		private Appointments m_Appointments=null;
		private Offers m_Offers=null;
		private FattCustomers m_FattCustomers=null;
		private FattAccompagnatorieCustomers m_FattAccompagnatorieCustomers=null;
        private OrdCustomers m_OrdCustomers = null;
        private OrdersCustomersDetails m_OrdersCustomersDetails = null;
		private FatCustomersDetails m_FatCustomersDetails=null;
		private Banks m_Banks=null;
		private BanksPN m_BanksPN=null;
		private CustomersContacts m_CustomersContacts=null;
		private SuppliersContacts m_SuppliersContacts=null;
		private DestinationSuppliers m_DestinationSuppliers=null;
		private DestinationCustomers m_DestinationCustomers=null;
		private NmrDoc m_NmrDoc=null;
		private Reports m_Reports=null;
		private DetailsReports m_DetailsReports=null;
		private DetailsPayments m_DetailsPayments=null;
		private OffersSuppliers m_OffersSuppliers=null;
		private FattSuppliers m_FattSuppliers=null;
		private OrdSuppliers m_OrdSuppliers=null;
		private CashDesks m_CashDesks=null;
		private CreditCards m_CreditCards=null;
		private OrdersSuppliersDetails m_OrdersSuppliersDetails=null;
		private FatSuppliersDetails m_FatSuppliersDetails=null;
		private OffersSuppliersDetails m_OffersSuppliersDetails=null;
		private ExpiryDocPayments m_ExpiryDocPayments=null;
		private PNCauses m_PNCauses=null;
		private OwnerPNCauses m_OwnerPNCauses=null;
		private FinancialYear m_FinancialYear=null;
		private RegistrationsPN m_RegistrationsPN=null;
		private Effects m_Effects=null;
		private Porto m_Porto=null;
		private AspettoBeni m_AspettoBeni=null;
        private Riba m_Riba = null;
        private Maban m_Maban = null;
        private Macar m_Macar = null;
        private Macas m_Macas = null;
        private Macli m_Macli = null;
        private Mafor m_Mafor = null;
        private Mapf m_Mapf = null;
        private Employees m_Employees = null;

        #endregion
		/// <summary>
		/// These further backing fields follow the same lazy pattern as those above and are also
		/// handed the connection in Load.
		/// </summary>
		private ExpiryDocPaymentsPN m_ExpiryDocPaymentsPN = null;
		private Distinta m_Distinta = null;
		private CommCustomers m_CommCustomers = null;
		private FatAccompagnatorieCustomersDetails m_FatAccompagnatorieCustomersDetails = null;
		private CommCustomersDetails m_CommCustomersDetails = null;


		/// <summary>
		/// Every data-class property below follows the same pattern. It creates its object on first
		/// read and then returns that same instance, which is the one Load passes the connection
		/// to.
		/// </summary>
		public Distinta Distinta
		{
			get
			{
				if (m_Distinta == null)
				{
					m_Distinta = new Distinta();
				}
				return m_Distinta;
			}
		}

		public CommCustomers CommCustomers
		{
			get
			{
				if (m_CommCustomers == null)
				{
					m_CommCustomers = new CommCustomers();
				}
				return m_CommCustomers;
			}
		}

		public CommCustomersDetails CommCustomersDetails
		{
			get
			{
				if (m_CommCustomersDetails == null)
				{
					m_CommCustomersDetails = new CommCustomersDetails();
				}
				return m_CommCustomersDetails;
			}
		}

        public Riba Riba
		{
			get
			{
				if (m_Riba == null)
				{
					m_Riba = new Riba();
				}
				return m_Riba;
			}
		}

        public Maban Maban
        {
            get
            {
                if (m_Maban == null)
                {
                    m_Maban = new Maban();
                }
                return m_Maban;
            }
        }
        
        public Macar Macar
        {
            get
            {
                if (m_Macar == null)
                {
                    m_Macar = new Macar();
                }
                return m_Macar;
            }
        }

        public Macas Macas
        {
            get
            {
                if (m_Macas == null)
                {
                    m_Macas = new Macas();
                }
                return m_Macas;
            }
        }
        
        public Macli Macli
        {
            get
            {
                if (m_Macli == null)
                {
                    m_Macli = new Macli();
                }
                return m_Macli;
            }
        }

        public Mafor Mafor
        {
            get
            {
                if (m_Mafor == null)
                {
                    m_Mafor = new Mafor();
                }
                return m_Mafor;
            }
        }
        
        public Mapf Mapf
        {
            get
            {
                if (m_Mapf == null)
                {
                    m_Mapf = new Mapf();
                }
                return m_Mapf;
            }
        }

		
		public Porto Porto
		{
			get
			{
				if (m_Porto == null)
				{
					m_Porto = new Porto();
				}
				return m_Porto;
			}
		}
		

		public AspettoBeni AspettoBeni
		{
			get
			{
				if (m_AspettoBeni == null)
				{
					m_AspettoBeni = new AspettoBeni();
				}
				return m_AspettoBeni;
			}
		}
		
		
		public Log Log
		{
			get
			{
				if(m_Log == null)
				{
					m_Log = new Log();
				}
				return m_Log;
			}
		}
		public RegistrationsPN RegistrationsPN
		{
			get
			{
				if (m_RegistrationsPN == null)
				{
					m_RegistrationsPN = new RegistrationsPN();
				}
				return m_RegistrationsPN;
			}
		}
		
		public Effects Effects
		{
			get
			{
				if (m_Effects == null)
				{
					m_Effects = new Effects();
				}
				return m_Effects;
			}
		}
		public FinancialYear FinancialYear
		{
			get
			{
				if (m_FinancialYear == null)
				{
					m_FinancialYear = new FinancialYear();
				}
				return m_FinancialYear;
			}
		}

		public Carriers Carriers
		{
			get
			{
				if(m_Carriers == null)
				{
					m_Carriers = new Carriers();
				}
				return m_Carriers;
			}
		}

		public Users Users
		{
			get
			{
				if(m_Users == null)
				{
					m_Users = new Users();
				}
				return m_Users;
			}
		}

		public Customers Customers
		{
			get
			{
				if (m_Customers == null)
				{
					m_Customers = new Customers();
				}
				return m_Customers;
			}
		}
		
		public Articles Articles
		{
			get
			{
				if(m_Articles == null)
				{
					m_Articles = new Articles();
				}
				return m_Articles;
			}
		}
		
		public Movements Movements
		{
			get
			{
				if(m_Movements == null)
				{
					m_Movements = new Movements();
				}
				return m_Movements;
			}
		}

		public PNCauses PNCauses
		{
			get
			{
				if (m_PNCauses == null)
				{
					m_PNCauses = new PNCauses();
				}
				return m_PNCauses;
			}
		}

		public OwnerPNCauses OwnerPNCauses
		{
			get
			{
				if (m_OwnerPNCauses == null)
				{
					m_OwnerPNCauses = new OwnerPNCauses();
				}
				return m_OwnerPNCauses;
			}
		}

		public Suppliers Suppliers
		{
			get
			{
				if(m_Suppliers == null)
				{
					m_Suppliers = new Suppliers();
				}
				return m_Suppliers;
			}
		}

		public UnityOfMeasures UnityOfMeasures
		{
			get
			{
				if(m_UnityOfMeasures == null)
				{
					m_UnityOfMeasures = new UnityOfMeasures();
				}
				return m_UnityOfMeasures;
			}
		}

		public Stores Stores
		{
			get
			{
				if(m_Stores == null)
				{
					m_Stores = new Stores();
				}
				return m_Stores;
			}
		}

		public Inventories Inventories
		{
			get
			{
				if(m_Inventories == null)
				{
					m_Inventories = new Inventories();
				}
				return m_Inventories;
			}
		}
		
		public StockValues StockValues
		{
			get
			{
				if(m_StockValues == null)
				{
					m_StockValues = new StockValues();
				}
				return m_StockValues;
			}
		}
		
		public IvaCodes IvaCodes
		{
			get
			{
				if(m_IvaCodes == null)
				{
					m_IvaCodes = new IvaCodes();
				}
				return m_IvaCodes;
			}
		}

		public Payments Payments
		{
			get
			{
				if(m_Payments == null)
				{
					m_Payments = new Payments();
				}
				return m_Payments;
			}
		}

		public Cap Cap
		{
			get
			{
				if(m_Cap == null)
				{
					m_Cap = new Cap();
				}
				return m_Cap;
			}
		}

		public CreditCards CreditCards
		{
			get
			{
				if(m_CreditCards == null)
				{
					m_CreditCards = new CreditCards();
				}
				return m_CreditCards;
			}
		}

		public ParameterProducts ParameterProducts
		{
			get
			{
				if(m_ParameterProducts == null)
				{
					m_ParameterProducts = new ParameterProducts();
				}
				return m_ParameterProducts;
			}
		}

		public DetailsParameterProducts DetailsParameterProducts
		{
			get
			{
				if(m_DetailsParameterProducts == null)
				{
					m_DetailsParameterProducts = new DetailsParameterProducts();
				}
				return m_DetailsParameterProducts;
			}
		}

		public WarehouseCauses WarehouseCauses
		{
			get
			{
				if(m_WarehouseCauses == null)
				{
					m_WarehouseCauses = new WarehouseCauses();
				}
				return m_WarehouseCauses;
			}
		}

		public ArticlesXParameterProducts ArticlesXParameterProducts
		{
			get
			{
				if(m_ArticlesXParameterProducts == null)
				{
					m_ArticlesXParameterProducts = new ArticlesXParameterProducts();
				}
				return m_ArticlesXParameterProducts;
			}
		}

		/// <summary>
		/// Backed by the field m_DetailsInventories, whose name differs from both the property and
		/// the type name; search by that field name when tracing this instance.
		/// </summary>
		public DetailsInventory DetailsInventory
		{
			get
			{
				if(m_DetailsInventories == null)
				{
					m_DetailsInventories = new DetailsInventory();
				}
				return m_DetailsInventories;
			}
		}
		public MovementsDetails MovementsDetails
		{
			get
			{
				if(m_MovementsDetails == null)
				{
					m_MovementsDetails = new MovementsDetails();
				}
				return m_MovementsDetails;
			}
		}

		public OffersCustomersDetails OffersCustomersDetails
		{
			get
			{
				if(m_OffersCustomersDetails == null)
				{
					m_OffersCustomersDetails = new OffersCustomersDetails();
				}
				return m_OffersCustomersDetails;
			}
		}

		public Configuration Configuration
		{
			get
			{
				if(m_Configuration == null)
				{
					m_Configuration = new Configuration();
				}
				return m_Configuration;
			}
		}

		public Appointments Appointments
		{
			get
			{
				if(m_Appointments == null)
				{
					m_Appointments = new Appointments();
				}
				return m_Appointments;
			}
		}

		public Offers Offers
		{
			get
			{
				if(m_Offers == null)
				{
					m_Offers = new Offers();
				}
				return m_Offers;
			}
		}

		public FattCustomers FattCustomers
		{
			get
			{
				if(m_FattCustomers == null)
				{
					m_FattCustomers = new FattCustomers();
				}
				return m_FattCustomers;
			}
		}
		/// <summary>
		/// This property and FatAccompagnatorieCustomersDetails below are spelled differently (Fatt
		/// versus Fat), so each must be referenced by its own exact name.
		/// </summary>
		public FattAccompagnatorieCustomers FattAccompagnatorieCustomers
		{
			get
			{
				if (m_FattAccompagnatorieCustomers == null)
				{
					m_FattAccompagnatorieCustomers = new FattAccompagnatorieCustomers();
				}
				return m_FattAccompagnatorieCustomers;
			}
		}

        public OrdCustomers OrdCustomers
		{
			get
			{
                if (m_OrdCustomers == null)
				{
                    m_OrdCustomers = new OrdCustomers();
				}
                return m_OrdCustomers;
			}
		}

        public OrdersCustomersDetails OrdersCustomersDetails
		{
			get
			{
                if (m_OrdersCustomersDetails == null)
				{
                    m_OrdersCustomersDetails = new OrdersCustomersDetails();
				}
                return m_OrdersCustomersDetails;
			}
		}

		public FatCustomersDetails FatCustomersDetails
		{
			get
			{
				if(m_FatCustomersDetails == null)
				{
					m_FatCustomersDetails = new FatCustomersDetails();
				}
				return m_FatCustomersDetails;
			}
		}

		public FatAccompagnatorieCustomersDetails FatAccompagnatorieCustomersDetails
		{
			get
			{
				if (m_FatAccompagnatorieCustomersDetails == null)
				{
					m_FatAccompagnatorieCustomersDetails = new FatAccompagnatorieCustomersDetails();
				}
				return m_FatAccompagnatorieCustomersDetails;
			}
		}

		public Banks Banks
		{
			get
			{
				if(m_Banks == null)
				{
					m_Banks = new Banks();
				}
				return m_Banks;
			}
		}

		public BanksPN BanksPN
		{
			get
			{
				if (m_BanksPN == null)
				{
					m_BanksPN = new BanksPN();
				}
				return m_BanksPN;
			}
		}

		public CashDesks CashDesks
		{
			get
			{
				if(m_CashDesks == null)
				{
					m_CashDesks = new CashDesks();
				}
				return m_CashDesks;
			}
		}
		
		public CustomersContacts CustomersContacts
		{
			get
			{
				if(m_CustomersContacts == null)
				{
					m_CustomersContacts = new CustomersContacts();
				}
				return m_CustomersContacts;
			}
		}

		public SuppliersContacts SuppliersContacts
		{
			get
			{
				if(m_SuppliersContacts == null)
				{
					m_SuppliersContacts = new SuppliersContacts();
				}
				return m_SuppliersContacts;
			}
		}

		public DestinationSuppliers DestinationSuppliers
		{
			get
			{
				if(m_DestinationSuppliers == null)
				{
					m_DestinationSuppliers = new DestinationSuppliers();
				}
				return m_DestinationSuppliers;
			}
		}

		public DestinationCustomers DestinationCustomers
		{
			get
			{
				if(m_DestinationCustomers == null)
				{
					m_DestinationCustomers = new DestinationCustomers();
				}
				return m_DestinationCustomers;
			}
		}

		public NmrDoc NmrDoc
		{
			get
			{
				if(m_NmrDoc == null)
				{
					m_NmrDoc = new NmrDoc();
				}
				return m_NmrDoc;
			}
		}

		public Reports Reports
		{
			get
			{
				if(m_Reports == null)
				{
					m_Reports = new Reports();
				}
				return m_Reports;
			}
		}

		public DetailsReports DetailsReports
		{
			get
			{
				if(m_DetailsReports == null)
				{
					m_DetailsReports = new DetailsReports();
				}
				return m_DetailsReports;
			}
		}

		public DetailsPayments DetailsPayments
		{
			get
			{
				if(m_DetailsPayments == null)
				{
					m_DetailsPayments = new DetailsPayments();
				}
				return m_DetailsPayments;
			}
		}

		public OffersSuppliers OffersSuppliers
		{
			get
			{
				if(m_OffersSuppliers == null)
				{
					m_OffersSuppliers = new OffersSuppliers();
				}
				return m_OffersSuppliers;
			}
		}

		public FattSuppliers FattSuppliers
		{
			get
			{
				if(m_FattSuppliers == null)
				{
					m_FattSuppliers = new FattSuppliers();
				}
				return m_FattSuppliers;
			}
		}

		public OrdSuppliers OrdSuppliers
		{
			get
			{
				if(m_OrdSuppliers == null)
				{
					m_OrdSuppliers = new OrdSuppliers();
				}
				return m_OrdSuppliers;
			}
		}

		public OrdersSuppliersDetails OrdersSuppliersDetails
		{
			get
			{
				if(m_OrdersSuppliersDetails == null)
				{
					m_OrdersSuppliersDetails = new OrdersSuppliersDetails();
				}
				return m_OrdersSuppliersDetails;
			}
		}

		public FatSuppliersDetails FatSuppliersDetails
		{
			get
			{
				if(m_FatSuppliersDetails == null)
				{
					m_FatSuppliersDetails = new FatSuppliersDetails();
				}
				return m_FatSuppliersDetails;
			}
		}

		public OffersSuppliersDetails OffersSuppliersDetails
		{
			get
			{
				if(m_OffersSuppliersDetails == null)
				{
					m_OffersSuppliersDetails = new OffersSuppliersDetails();
				}
				return m_OffersSuppliersDetails;
			}
		}

		public ExpiryDocPayments ExpiryDocPayments
		{
			get
			{
				if(m_ExpiryDocPayments == null)
				{
					m_ExpiryDocPayments = new ExpiryDocPayments();
				}
				return m_ExpiryDocPayments;
			}
		}


		public ExpiryDocPaymentsPN ExpiryDocPaymentsPN
		{
			get
			{
				if (m_ExpiryDocPaymentsPN == null)
				{
					m_ExpiryDocPaymentsPN = new ExpiryDocPaymentsPN();
				}
				return m_ExpiryDocPaymentsPN;
			}
		}

        public Employees Employees
        {
            get
            {
                if (m_Employees == null)
                {
                    m_Employees = new Employees();
                }
                return m_Employees;
            }
        }

		/// <summary>
		/// Computed once, when the manager is constructed, as the working directory at that moment
		/// followed by \Data. Later changes of the working directory do not move it; only the
		/// DataDirectory setter does.
		/// </summary>
		private string m_DataDir=System.IO.Directory.GetCurrentDirectory()+"\\Data";
		public BusinessManager()
		{
		}
		/// <summary>
		/// Recomputed on every read: the configured string with each |DataDirectory| occurrence
		/// replaced by the current m_DataDir. A new DataDirectory value therefore shows up here
		/// immediately.
		/// </summary>
		public string ConnectionString
		{
			get
			{
				return Config.GetConnectionString().Replace("|DataDirectory|", m_DataDir);
			}
		}
		/// <summary>
		/// Returns the one shared connection, creating it from ConnectionString on the first read;
		/// it is not opened here.
		/// </summary>
		public SqlConnection Connection
		{
			get
			{
				if(m_Connection==null) m_Connection=new SqlConnection(ConnectionString);
				// While the connection is closed, any |DataDirectory| token still left in its
				// string is replaced. The string was already substituted at creation, so a later
				// DataDirectory change does not retarget an existing connection through this line.
				if(m_Connection.State==ConnectionState.Closed) m_Connection.ConnectionString=m_Connection.ConnectionString.Replace("|DataDirectory|", m_DataDir);
				return m_Connection;
			}
		}
		/// <summary>
		/// The folder that replaces |DataDirectory|. Set it before the first read of Connection for
		/// it to affect the shared connection.
		/// </summary>
		public string DataDirectory
		{
			get
			{
				return m_DataDir;
			}
			set
			{
				m_DataDir=value;
			}
		}
		/// <summary>
		/// Prepares the manager for use. It makes sure the shared connection exists and is open,
		/// then hands that connection and this manager to every data class through Set. It returns
		/// true every time; a failure to open surfaces as an exception from Open instead.
		/// </summary>
		public bool Load()
		{
			// Going through the Connection property creates the connection with the substituted
			// string when none exists yet.
			if(m_Connection==null)
			{
				m_Connection=Connection;
			}
			// Only a Closed connection is opened. Calling Load again after SaveAndClose reopens
			// the same object, and a connection already in any other state is passed on as it is.
			if(m_Connection.State==ConnectionState.Closed)
			{
				m_Connection.Open();
			}
			// Each property read here also creates its data class if needed. After Load, all of
			// them exist and have been given the same connection and a reference back to this
			// manager.
			this.ExpiryDocPaymentsPN.Set(m_Connection, this);
this.ExpiryDocPayments.Set(m_Connection, this);
			this.OffersSuppliersDetails.Set(m_Connection, this);
			this.FatSuppliersDetails.Set(m_Connection, this);
			this.OrdersSuppliersDetails.Set(m_Connection, this);
			this.OrdSuppliers.Set(m_Connection, this);
			this.FattSuppliers.Set(m_Connection, this);
			this.OffersSuppliers.Set(m_Connection, this);
			this.DetailsPayments.Set(m_Connection, this);
			this.DetailsReports.Set(m_Connection, this);
				this.Reports.Set(m_Connection, this);
			
				this.NmrDoc.Set(m_Connection, this);
			this.DestinationCustomers.Set(m_Connection, this);
			this.DestinationSuppliers.Set(m_Connection, this);
			this.SuppliersContacts.Set(m_Connection, this);
			this.CustomersContacts.Set(m_Connection, this);
			this.Customers.Set(m_Connection, this);
				
				this.Articles.Set(m_Connection, this);
				this.Movements.Set(m_Connection, this);
				this.Suppliers.Set(m_Connection, this);
				this.UnityOfMeasures.Set(m_Connection, this);
				this.Stores.Set(m_Connection, this);
				this.Inventories.Set(m_Connection, this);
				this.StockValues.Set(m_Connection, this);
				this.IvaCodes.Set(m_Connection, this);
				this.Payments.Set(m_Connection, this);
				this.Cap.Set(m_Connection, this);
				this.ParameterProducts.Set(m_Connection, this);
				this.DetailsParameterProducts.Set(m_Connection, this);
				this.WarehouseCauses.Set(m_Connection, this);
				this.ArticlesXParameterProducts.Set(m_Connection, this);
				this.DetailsInventory.Set(m_Connection, this);
				this.MovementsDetails.Set(m_Connection, this);
				this.OffersCustomersDetails.Set(m_Connection, this);
				this.Configuration.Set(m_Connection, this);
				this.Appointments.Set(m_Connection, this);
				this.Offers.Set(m_Connection, this);
				this.FattCustomers.Set(m_Connection, this);
                this.OrdCustomers.Set(m_Connection, this);
                this.OrdersCustomersDetails.Set(m_Connection, this);
				this.FatCustomersDetails.Set(m_Connection, this);
				this.Banks.Set(m_Connection, this);
				this.BanksPN.Set(m_Connection, this);
				this.CashDesks.Set(m_Connection, this);
				this.Log.Set(m_Connection, this);
				this.Users.Set(m_Connection, this);
				this.Carriers.Set(m_Connection, this);
				this.CreditCards.Set(m_Connection, this);
				this.PNCauses.Set(m_Connection, this);
				this.OwnerPNCauses.Set(m_Connection, this);
				this.FinancialYear.Set(m_Connection, this);
				this.RegistrationsPN.Set(m_Connection, this);
				this.Effects.Set(m_Connection, this);
				this.AspettoBeni.Set(m_Connection, this);
				this.Porto.Set(m_Connection, this);
                this.Riba.Set(m_Connection, this);
                this.Maban.Set(m_Connection, this);
                this.Macar.Set(m_Connection, this);
                this.Macas.Set(m_Connection, this);
                this.Macli.Set(m_Connection, this);
                this.Mafor.Set(m_Connection, this);
                this.Mapf.Set(m_Connection, this);
            
				this.Distinta.Set(m_Connection, this);
				this.FattAccompagnatorieCustomers.Set(m_Connection, this);
				this.FatAccompagnatorieCustomersDetails.Set(m_Connection, this);
				this.CommCustomers.Set(m_Connection, this);
				this.CommCustomersDetails.Set(m_Connection, this);
            this.Employees.Set(m_Connection, this);
			// Reached only when Open and every Set call returned without throwing; there is no
			// path that returns false.
			return true;
		}
		/// <summary>
		/// Closes the shared connection if it is open and leaves the field set, so Load can reopen
		/// the same SqlConnection later. Nothing besides closing the connection happens here.
		/// </summary>
		public bool SaveAndClose()
		{
			// Returns false only when no connection was ever created; a connection that is already
			// closed still yields true.
			if(m_Connection==null) return false;
			// A connection in any state other than Open, such as Broken, is left as it is, and the
			// method still returns true.
			if(m_Connection.State==ConnectionState.Open)
			{
				m_Connection.Close();
			}
			return true;
		}
	}
}
