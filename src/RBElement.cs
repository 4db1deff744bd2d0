/*
 * Holds one resource element: its ID, its name, its owning bundle and its comment, plus links to
 * an application and a resource object. Both constructors create a fresh RBResource, so Resource
 * is not null after construction, while Application stays unset until it is assigned.
 */
using System.Web;

public class RBElement {
    private int id;
    private string name;
    private string bundleID;
    private string bundleName;
    private string comment;
    private RBApplication application;
    private RBResource resource;

    public RBApplication Application { get { return application;} set { application = value; }}
    public int ID { get { return id; } set { id = value; } }
    public string Name {get {return name;} set {name = value;}}
    public string BundleID { get { return bundleID; } set { bundleID = value; } }
    public string BundleName { get { return bundleName; } set { bundleName = value; } }
    public string Comment { get { return comment; } set { comment = value; } }
    public RBResource Resource { get { return resource; } set { resource = value; } }
    

    public RBElement() {
        // An element built without data gets the ID -1, and its strings start out empty rather
        // than null.
        id = -1;
        name = string.Empty;
        bundleID = string.Empty;
        bundleName = string.Empty;
        comment = string.Empty;
        resource = new RBResource();
    }

	public RBElement(int id, string name, string bundleId, string bundleName, string comment) {
	    this.id = id;
	    this.name = name;
	    this.bundleID = bundleId;
	    this.bundleName = bundleName;
	    this.comment = comment;
	    this.resource = new RBResource();
	}
}
