// Stand-in for the REST server that ClientApi talks to (the real one is not in this repository).
// It answers every URL the ClientApi services send, keeps its data in memory and is seeded from seed.json
// (the actor admin, one root folder, class and actor group, and the lists).
// Start: dotnet run --project stubs/RestServer -- --urls http://localhost:5080
using Entities;
using Microsoft.AspNetCore.Mvc;
using RestServer;
using System.Text.Json;
using System.Xml.Linq;

var builder = WebApplication.CreateBuilder(args);
builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
var app = builder.Build();
var json = new JsonSerializerOptions(JsonSerializerDefaults.Web);
var seed = JsonSerializer.Deserialize<Seed>(
    File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.json")), json);
var actors = new Table<ActorExt>();
seed.Actors.ForEach(a => actors.Add(a));
var tokens = new Dictionary<Guid, Guid>();
var folders = new Table<Folder>();
var classes = new Table<Class>();
var groups = new Table<ActorGroup>();
seed.Folders.ForEach(f => folders.Add(f));
seed.Classes.ForEach(c => classes.Add(c));
seed.ActorGroups.ForEach(g => groups.Add(g));
var processes = new Table<Process>();
var activities = new Table<Activity>();
var relations = new Table<ActivityRelation>();
var rasics = new Table<ActivityRASIC>();
var processFolder = new Dictionary<Guid, Guid>();
var activityProcess = new Dictionary<Guid, Guid>();
var gate = new SemaphoreSlim(1);

// One request at a time; every call but the login needs a valid Xims-Token;
// a XimsError becomes its status and the Xims-ErrorCode and Xims-ErrorMessage headers.
app.Use(async (ctx, next) =>
{
    await gate.WaitAsync();
    try
    {
        if (!ctx.Request.Path.Equals("/actor/login", StringComparison.OrdinalIgnoreCase)
            && !(Guid.TryParse(ctx.Request.Headers["Xims-Token"].ToString(), out var token) && tokens.ContainsKey(token)))
            throw new XimsError(2, 401, "Missing or unknown token");
        await next();
    }
    catch (XimsError e)
    {
        ctx.Response.StatusCode = e.Status;
        ctx.Response.Headers["Xims-ErrorCode"] = e.Code.ToString();
        ctx.Response.Headers["Xims-ErrorMessage"] = e.Message;
    }
    finally
    {
        gate.Release();
    }
});

// Actors. Pwd is never returned. Password rule: reset sets the password to the actor's LoginId;
// an actor created without a password gets its LoginId too.
ActorExt Pub(ActorExt a, Guid? token = null) => new ActorExt { Id = a.Id, Name = a.Name, LoginId = a.LoginId, Token = token };
ActorExt ByLogin(string loginId, string pwd) => actors.Rows.Values.FirstOrDefault(a => a.LoginId == loginId && a.Pwd == pwd)
    ?? throw new XimsError(1, 401, "Wrong login or password");
app.MapPut("actor/login", (ActorExt login) =>
{
    var a = ByLogin(login.LoginId, login.Pwd);
    var token = Guid.NewGuid();
    tokens[token] = a.Id;
    return Pub(a, token);
});
app.MapPut("actor/logout", (HttpRequest r) => tokens.Remove(Guid.Parse(r.Headers["Xims-Token"].ToString())));
app.MapPut("actor/reset", ([FromBody] Guid id) =>
{
    var a = actors.Get(id);
    a.Pwd = a.LoginId;
    return Pub(a);
});
// The route values come decoded but for an encoded "/", which ASP.NET Core leaves as %2F.
app.MapPut("actor/changepassword/{loginId}/{oldPwd}/{newPwd}", (string loginId, string oldPwd, string newPwd) =>
{
    var a = ByLogin(loginId.Replace("%2F", "/"), oldPwd.Replace("%2F", "/"));
    a.Pwd = newPwd.Replace("%2F", "/");
    return Pub(a);
});
app.MapGet("actor", () => actors.Rows.Values.Select(a => Pub(a)));
app.MapGet("actor/{id}", (Guid id) => Pub(actors.Get(id)));
app.MapPost("actor", (ActorExt a) =>
{
    a.Pwd ??= a.LoginId;
    return Pub(actors.Add(a));
});
app.MapPut("actor", (ActorExt data) =>
{
    var a = actors.Get(data.Id);
    a.Name = data.Name;
    a.LoginId = data.LoginId ?? a.LoginId;
    return Pub(a);
});
app.MapDelete("actor/{id}", (Guid id) => Pub(actors.Remove(id)));

// Trees: roots and children are direct children with an empty Children list, tree and TreeFromParent nest.
Tree("folder", folders, f => f.ParentId, f => f.Children, id => processFolder.ContainsValue(id));
Tree("class", classes, c => c.ParentId, c => c.Children, id => false);
Tree("actorgroup", groups, g => g.ParentId, g => g.Children, id => false);
app.MapPut("folder/movefolder/{id}/{parentId}", (Guid id, Guid parentId) =>
{
    var f = folders.Get(id);
    f.ParentId = parentId == Guid.Empty ? null : folders.Get(parentId).Id;
    return f;
});
app.MapPut("folder/moveprocess/{processId}/{oldFolderId}/{newFolderId}",
    (Guid processId, Guid oldFolderId, Guid newFolderId) => MoveProcess(processId, newFolderId));

// Processes and the folder each is in.
Crud("process", processes, del: id => processFolder.Remove(id));
app.MapPost("process/{folderId}", (Guid folderId, Process p) =>
{
    folders.Get(folderId);
    processFolder[processes.Add(p).Id] = folderId;
    return p;
});
app.MapPost("process/move/{oldFolderId}/{newFolderId}",
    (Guid oldFolderId, Guid newFolderId, Process p) => MoveProcess(processes.Update(p).Id, newFolderId));
app.MapGet("process/byfolder/{folderId}",
    (Guid folderId) => processes.Rows.Values.Where(p => processFolder.GetValueOrDefault(p.Id) == folderId));
app.MapGet("process/report/{id}", (Guid id) => Results.Text(Report(id).ToString(), "text/xml"));

// Activities and the process each is in; deleting one drops its relations.
Crud("activity", activities, del: id =>
{
    activityProcess.Remove(id);
    foreach (var r in relations.Rows.Values.Where(r => r.OriginId == id || r.DestinationId == id).ToList())
        relations.Rows.Remove(r.Id);
});
app.MapPost("activity/{processId}", (Guid processId, Activity a) =>
{
    processes.Get(processId);
    activityProcess[activities.Add(a).Id] = processId;
    return a;
});
app.MapGet("activity/byprocess/{processId}", (Guid processId) => ActivitiesOf(processId));

Crud("activityRelation", relations);
app.MapGet("activityRelation/byprocess/{processId}",
    (Guid processId) => relations.Rows.Values.Where(r => r.ProcessId == processId));
Crud("activityRASIC", rasics);
app.MapGet("activityRASIC/byactivity/{activityId}",
    (Guid activityId) => rasics.Rows.Values.Where(r => r.ActivityId == activityId));
Crud("resource", new Table<Resource>());

// Seeded, read only.
app.MapGet("enumeration/RASIC", () => seed.Rasic);
app.MapGet("enumeration/Action", () => seed.Actions);
Language Lang(Func<Language, bool> match) => seed.Languages.FirstOrDefault(match)
    ?? throw new XimsError(3, 404, "Unknown language");
app.MapGet("language", () => seed.Languages);
app.MapGet("language/{id}", (string id) => Lang(l => l.Id == id));
app.MapGet("language/bycodewin/{id}", (string id) => Lang(l => l.CodeWin == id));
app.MapGet("language/bycodewinalt/{id}", (string id) => Lang(l => l.CodeWinAlt == id));

app.Run();

// GET list and {id}, POST, PUT, DELETE {id} of a table; del runs before a row is deleted.
void Crud<T>(string c, Table<T> t, Action<T> prep = null, Action<Guid> del = null) where T : class
{
    app.MapGet(c, () => t.Rows.Values);
    app.MapGet(c + "/{id}", (Guid id) => t.Get(id));
    app.MapPost(c, (T row) =>
    {
        prep?.Invoke(row);
        return t.Add(row);
    });
    app.MapPut(c, (T row) =>
    {
        prep?.Invoke(row);
        return t.Update(row);
    });
    app.MapDelete(c + "/{id}", (Guid id) =>
    {
        t.Get(id);
        del?.Invoke(id);
        return t.Remove(id);
    });
}

// A tree table: stored rows keep an empty Children list; a row with children (or busy) can't be deleted.
void Tree<T>(string c, Table<T> t, Func<T, Guid?> parent, Func<T, List<T>> kids, Func<Guid, bool> busy) where T : class
{
    IEnumerable<T> Kids(Guid? id) => t.Rows.Values.Where(x => parent(x) == id);
    List<T> Nest(IEnumerable<T> level) => level.Select(x =>
    {
        var n = JsonSerializer.Deserialize<T>(JsonSerializer.Serialize(x));
        kids(n).AddRange(Nest(Kids(t.IdOf(x))));
        return n;
    }).ToList();
    Crud(c, t, x => kids(x).Clear(), id =>
    {
        if (Kids(id).Any() || busy(id))
            throw new XimsError(4, 409, $"{typeof(T).Name} {id} still has children");
    });
    app.MapGet(c + "/roots", () => Kids(null));
    app.MapGet(c + "/children/{id}", (Guid id) =>
    {
        t.Get(id);
        return Kids(id);
    });
    app.MapGet(c + "/tree", () => Nest(Kids(null)));
    app.MapGet(c + "/TreeFromParent/{id}", (Guid id) => Nest(new[] { t.Get(id) }));
}

Process MoveProcess(Guid processId, Guid newFolderId)
{
    folders.Get(newFolderId);
    processFolder[processId] = newFolderId;
    return processes.Get(processId);
}

IEnumerable<Activity> ActivitiesOf(Guid processId)
{
    return activities.Rows.Values.Where(a => activityProcess.GetValueOrDefault(a.Id) == processId);
}

// The process report of /work/briefs/report.md.
XDocument Report(Guid id)
{
    var p = processes.Get(id);
    string NameOf(Guid a) => activities.Rows.GetValueOrDefault(a)?.Name ?? "";
    return new XDocument(new XElement("ProcessReport", new XElement("Process",
        new XAttribute("Id", p.Id), new XAttribute("DisplayNo", p.DisplayNo ?? ""), new XAttribute("Name", p.Name ?? ""),
        new XElement("Description", p.Description ?? ""),
        new XElement("Activities", ActivitiesOf(id).Select(a => new XElement("Activity",
            new XAttribute("Id", a.Id), new XAttribute("DisplayNo", a.DisplayNo ?? ""), new XAttribute("Name", a.Name ?? ""),
            new XAttribute("Type", a.ActivityTypeId), new XElement("Description", a.Description ?? "")))),
        new XElement("Relations", relations.Rows.Values.Where(r => r.ProcessId == id).Select(r => new XElement("Relation",
            new XAttribute("Id", r.Id), new XAttribute("Name", r.Name ?? ""),
            new XAttribute("OriginId", r.OriginId), new XAttribute("DestinationId", r.DestinationId),
            new XAttribute("Origin", NameOf(r.OriginId)), new XAttribute("Destination", NameOf(r.DestinationId))))))));
}
