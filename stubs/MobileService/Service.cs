// Stand-in for the MobileService server's operations (IMobileService): in-memory state seeded from seed.json.
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using MobileService.ErrorHandling;
using MobileService.Interface.Authentication;
using MobileService.Interface.Check;
using MobileService.Interface.DefaultList;
using MobileService.Interface.NewsItem;
using CL = MobileService.Interface.CheckList;
using Loc = MobileService.Interface.Location;
using Rep = MobileService.Interface.Report;
using Sev = MobileService.Interface.ListItemSev;
using CheckSev = MobileService.Interface.Check.ListItemSev;

namespace MobileServiceStub;

public class User { public string Company, Username, Password, FullName; public RoleRoleType Role; public int[] Locations; }
public class DefaultSeed { public int Id; public string Name, Description; public string[] Items; }
public class TaskDef { public int Id, ListItemId, CheckListId, Seq, FrequencyId; public DateTime EndDate; public bool IsActive = true; public string Description, WebshopUrl, AdditionalInfo; }

public class Seed
{
	public DateTime Today;
	public User[] Users;
	public Loc.Location[] Locations;
	public Loc.Person[] Suppliers;
	public DefaultSeed[] DefaultLists;
	public CL.CheckList[] CheckLists;
	public ListItem[] SubLists;
	public TaskDef[] Tasks;
	public Check[] Checks;
	public Dictionary<int, byte[]> Documents;
	public NewsItem[] NewsItems;
	public Dictionary<int, (DateTime When, string By)> Done = new();
	public class DoneSeed { public int Id; public DateTime? Done; public string By; }

	public static Seed Load()
	{
		var file = Path.Combine(AppContext.BaseDirectory, "seed.json");
		if (!File.Exists(file)) file = Path.Combine(Path.GetDirectoryName(typeof(Seed).Assembly.Location), "seed.json");
		var o = new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } };
		var node = JsonNode.Parse(File.ReadAllText(file));
		var s = node.Deserialize<Seed>(o);
		var shift = DateTime.Today - s.Today;
		foreach (var t in s.Tasks) t.EndDate += shift;
		foreach (var c in s.Checks) c.EndInterval += shift;
		foreach (var d in node["Checks"].Deserialize<DoneSeed[]>(o))
			if (d.Done != null) s.Done[d.Id] = (d.Done.Value + shift, d.By);
		return s;
	}
}

public sealed class Service
{
	readonly object _lock = new();
	readonly Seed S;
	readonly List<CL.CheckList> _lists;
	readonly List<ListItem> _subs;
	readonly List<TaskDef> _tasks;
	readonly List<Check> _checks;
	readonly Dictionary<int, byte[]> _docs;
	readonly Dictionary<string, User> _sessions = new();
	int _next = 10000, _mails;
	public string Outbox { get; }
	static readonly string[] Freq = { "", "Dagelijks", "Wekelijks", "Maandelijks", "Jaarlijks" };
	static readonly Regex Email = new(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

	public Service(Seed seed, string outbox)
	{
		S = seed; Outbox = outbox;
		_lists = seed.CheckLists.ToList(); _subs = seed.SubLists.ToList(); _tasks = seed.Tasks.ToList();
		_checks = seed.Checks.ToList(); _docs = new(seed.Documents);
		int id = 5000;
		foreach (var c in _checks) Normalize(c, c.SamenGesteldeCheckListId != 0 ? c.SamenGesteldeCheckListId : c.CheckListId);
		foreach (var t in _tasks.Where(t => t.IsActive)) _checks.Add(NewCheck(t, ++id));
	}

	// op -> request type, Entrepeneur only, handler
	Dictionary<string, (Type Type, bool Manage, Func<User, object, object> F)> _ops;
	Dictionary<string, (Type Type, bool Manage, Func<User, object, object> F)> Ops => _ops ??= new()
	{
		["Login"] = (typeof(LoginRequest), false, null),
		["InlogAanvragen"] = (typeof(InlogAanvragenRequest), false, (u, r) => InlogAanvragen((InlogAanvragenRequest)r)),
		["GetLocations"] = (typeof(Loc.GetLocationsRequest), false, (u, r) => new Loc.GetLocationsResponse { Success = true, Locations = LocationsOf(u) }),
		["GetDefaultLists"] = (typeof(GetDefaultListsRequest), true, (u, r) => new GetDefaultListsResponse { Success = true, DefaultLists = S.DefaultLists.Select(d => new DefaultList { Id = d.Id, Name = d.Name, Description = d.Description }).ToArray() }),
		["CreateCheckList"] = (typeof(CL.CreateCheckListRequest), true, (u, r) => CreateCheckList(u, (CL.CreateCheckListRequest)r)),
		["GetCheckLists"] = (typeof(CL.GetCheckListsRequest), false, (u, r) => GetCheckLists(u, (CL.GetCheckListsRequest)r)),
		["GetCheckListsForReports"] = (typeof(CL.GetCheckListsForReportsRequest), true, (u, r) => new CL.GetCheckListsForReportsResponse { Success = true, CheckLists = ListsAt(u, ((CL.GetCheckListsForReportsRequest)r).LocationId) }),
		["GetSyncList"] = (typeof(CL.GetSyncListRequest), false, (u, r) => GetSyncList(u)),
		["GetReportChecks"] = (typeof(GetReportChecksRequest), true, (u, r) => { var q = (GetReportChecksRequest)r; return new GetReportChecksResponse { Success = true, Checks = Rows(u, q.CheckListId, q.LocationId, q.StartDate, q.EndDate) }; }),
		["EmailReportChecks"] = (typeof(EmailReportChecksRequest), true, (u, r) => EmailReportChecks(u, (EmailReportChecksRequest)r)),
		["ManageCheckList"] = (typeof(CL.ManageCheckListRequest), true, (u, r) => ManageCheckList(u, (CL.ManageCheckListRequest)r)),
		["GetChecks"] = (typeof(GetChecksRequest), false, (u, r) => { var q = (GetChecksRequest)r; return new GetChecksResponse { Success = true, Checks = OpenChecks(u, q.CheckListId, q.LocationId, null) }; }),
		["GetRootCheckList"] = (typeof(GetRootCheckListRequest), false, (u, r) => GetRootCheckList(u, (GetRootCheckListRequest)r)),
		["GetOneTimeChecks"] = (typeof(GetOneTimeChecksRequest), false, (u, r) => { var q = (GetOneTimeChecksRequest)r; return new GetOneTimeChecksResponse { Success = true, Checks = OpenChecks(u, q.CheckListId, q.LocationId, true) }; }),
		["GetOneTimeCheckNumberReport"] = (typeof(GetOneTimeCheckNumberReportRequest), false, (u, r) => new GetOneTimeCheckNumberReportResponse { ReportNumbers = Report(u, ((GetOneTimeCheckNumberReportRequest)r).LocationIds) }),
		["GetPersonsByPreferredSupplier"] = (typeof(GetPersonsRequest), false, (u, r) => new GetPersonsResponse { Success = true, Persons = S.Suppliers }),
		["GetListItemSev"] = (typeof(Sev.GetListItemSevRequest), true, (u, r) => GetListItemSev(u, (Sev.GetListItemSevRequest)r)),
		["PerformChecks"] = (typeof(PerformChecksRequest), false, (u, r) => PerformChecks(u, (PerformChecksRequest)r)),
		["ManageCheck"] = (typeof(ManageCheckRequest), true, (u, r) => ManageCheck(u, (ManageCheckRequest)r)),
		["GetNewsItems"] = (typeof(GetNewsItemsRequest), false, (u, r) => new GetNewsItemsResponse { Success = true, NewsItems = S.NewsItems }),
		["GetCheckImage"] = (typeof(GetCheckImageRequest), false, (u, r) => GetCheckImage(u, (GetCheckImageRequest)r)),
		["DeleteCheckImage"] = (typeof(DeleteCheckImageRequest), false, (u, r) => DeleteCheckImage(u, (DeleteCheckImageRequest)r)),
	};

	public Type RequestType(string op) => Ops.TryGetValue(op, out var o) ? o.Type : throw new StubFault("Unknown operation " + op, Reason.Unknown);

	public object Call(string op, object request, ref string cookie)
	{
		lock (_lock)
		{
			if (op == "Login")
			{
				var q = (LoginRequest)request;
				var byPassword = string.IsNullOrEmpty(q.Token) || !string.IsNullOrEmpty(q.Username); // typed credentials win over a stored token
				var u = byPassword
					? S.Users.FirstOrDefault(x => x.Company == q.CompanyCode?.Trim() && string.Equals(x.Username, q.Username?.Trim(), StringComparison.OrdinalIgnoreCase) && x.Password == q.Password)
					: S.Users.FirstOrDefault(x => Token(x) == q.Token);
				if (u == null)
					return new LoginResponse { Success = false, Message = byPassword ? "Onjuiste gebruikersnaam of wachtwoord" : "Uw inlogcode is niet meer geldig, meldt u opnieuw aan" };
				_sessions[cookie = Guid.NewGuid().ToString("N")] = u;
				return new LoginResponse
				{
					Success = true, Message = "Welkom " + u.FullName, Token = Token(u), ReportNumbers = Report(u, null),
					Person = new Person { FullName = u.FullName, Username = u.Username, Role = u.Role, Sector = Person.SectorType.Landbouw, Locations = LocationsOf(u) },
				};
			}
			var (_, manage, f) = Ops[op];
			User user = null;
			if (op != "InlogAanvragen" && (cookie == null || !_sessions.TryGetValue(cookie, out user)))
				throw new StubFault("No session set", Reason.NoSession);
			if ((manage || request is CL.GetCheckListsRequest { Manage: true }) && user.Role != RoleRoleType.Entrepeneur)
				throw Denied();
			return f(user, request);
		}
	}

	static StubFault Denied() => new("Permission denied", Reason.PermissionDenied);
	static string Token(User u) => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(u.Company + "|" + u.Username + "|" + u.Password)))[..32];
	static bool Mine(User u, int location) => u.Locations.Contains(location);
	Loc.Location[] LocationsOf(User u) => S.Locations.Where(l => Mine(u, l.Id)).ToArray();
	string LocationName(int id) => S.Locations.FirstOrDefault(l => l.Id == id)?.Name;
	static bool Open(Check c) => c.IsActive && !c.Checked;
	DateTime Today => DateTime.Today;
	static DateTime Next(DateTime d, int f) => f switch { 1 => d.AddDays(1), 2 => d.AddDays(7), 3 => d.AddMonths(1), _ => d.AddYears(1) };

	/// <summary>The top-level list of a list or sub-list id.</summary>
	CL.CheckList ListOf(int id) => _lists.FirstOrDefault(l => l.Id == id) ?? _lists.FirstOrDefault(l => _subs.Any(s => s.Id == id && s.CheckListId == l.Id));
	string NameOf(int id) => _subs.FirstOrDefault(s => s.Id == id)?.Description ?? _lists.FirstOrDefault(l => l.Id == id)?.Name;
	CL.CheckList Copy(CL.CheckList l) => new() { Id = l.Id, LocationId = l.LocationId, Name = l.Name, Description = l.Description, HasChildren = l.HasChildren, Location = LocationName(l.LocationId) };
	CL.CheckList[] ListsAt(User u, int location) => Mine(u, location) ? _lists.Where(l => l.LocationId == location).Select(Copy).ToArray() : [];

	void Normalize(Check c, int listId)
	{
		var l = ListOf(listId) ?? throw new StubFault("Onbekende lijst " + listId, Reason.Unknown);
		c.CheckListId = l.Id;
		c.SamenGesteldeCheckListId = listId == l.Id ? 0 : listId;
		c.CheckListName = NameOf(listId);
		c.LocationId = l.LocationId;
	}

	Check NewCheck(TaskDef t, int id)
	{
		var c = new Check { Id = id, BasedOnListItemSevId = t.Id, ListItemId = t.ListItemId, Description = t.Description, SequenceNumber = (short)t.Seq, EndInterval = t.EndDate, IsActive = true, Version = 1, WebshopUrl = t.WebshopUrl, AdditionalInfo = t.AdditionalInfo };
		Normalize(c, t.CheckListId);
		return c;
	}

	ListItem[] RootLists(CL.CheckList l) =>
		(l.HasChildren ? _subs.Where(s => s.CheckListId == l.Id).Select(s => (s.Id, s.Description)) : [(l.Id, l.Name)])
		.Select(s => new ListItem
		{
			Id = s.Id, CheckListId = l.Id, CheckListName = s.Item2, Description = s.Item2,
			Items = _tasks.Where(t => t.CheckListId == s.Id && t.IsActive).OrderBy(t => t.Seq)
				.Select(t => new CheckSev { ListItemSevId = t.Id, ListItemId = t.ListItemId, Description = t.Description, SequenceNumber = t.Seq }).ToArray(),
		}).ToArray();

	Check[] OpenChecks(User u, int listId, int location, bool? oneTime)
	{
		var l = ListOf(listId);
		if (l == null || l.LocationId != location || !Mine(u, location)) return [];
		return _checks.Where(c => c.CheckListId == l.Id && Open(c) && (oneTime == null || c.IsOneTime == oneTime))
			.OrderBy(c => c.SequenceNumber).ThenBy(c => c.Id).Select(c => (Check)c.Clone()).ToArray();
	}

	Rep.Report Report(User u, int[] locationIds)
	{
		var locs = (locationIds is { Length: > 0 } ? locationIds.Where(id => Mine(u, id)) : u.Locations).Select(id => new Rep.ReportLocation
		{
			LocationId = id,
			ReportLists = _lists.Where(l => l.LocationId == id).Select(l => new Rep.ReportList
			{ ListId = l.Id, Total = _checks.Count(c => c.IsOneTime && Open(c) && c.CheckListId == l.Id) }).ToArray(),
		}).ToArray();
		foreach (var l in locs) l.Total = l.ReportLists.Sum(x => x.Total);
		return new Rep.Report { ReportLocations = locs, Total = locs.Sum(l => l.Total) };
	}

	CL.GetCheckListsResponse GetCheckLists(User u, CL.GetCheckListsRequest q) => new() { Success = true, CheckLists = ListsAt(u, q.LocationId) };

	CL.GetSyncListResponse GetSyncList(User u)
	{
		var lists = _lists.Where(l => Mine(u, l.LocationId)).ToList();
		var ids = lists.Select(l => l.Id).ToHashSet();
		return new()
		{
			Success = true, CheckLists = lists.Select(Copy).ToArray(),
			Checks = _checks.Where(c => ids.Contains(c.CheckListId) && Open(c)).Select(c => (Check)c.Clone()).ToArray(),
			RootCheckLists = lists.SelectMany(RootLists).ToArray(),
		};
	}

	GetRootCheckListResponse GetRootCheckList(User u, GetRootCheckListRequest q)
	{
		var l = ListOf(q.CheckListId);
		return new() { Success = true, ListItems = l != null && Mine(u, l.LocationId) ? RootLists(l) : [] };
	}

	CL.CreateCheckListResponse CreateCheckList(User u, CL.CreateCheckListRequest q)
	{
		var d = S.DefaultLists.FirstOrDefault(x => x.Id == q.DefaultListId);
		string error = !Mine(u, q.LocationId) ? "Onbekende locatie" : d == null ? "Kies een standaardlijst" : string.IsNullOrWhiteSpace(q.Name) ? "Vul een naam in" : null;
		if (error != null) return new() { Success = false, Message = error };
		var l = new CL.CheckList { Id = ++_next, LocationId = q.LocationId, Name = q.Name.Trim(), Description = q.Description };
		_lists.Add(l);
		int seq = 0;
		foreach (var item in d.Items)
		{
			var p = item.Split('|');
			var f = int.Parse(p[1]);
			var t = new TaskDef { Id = ++_next, ListItemId = ++_next, CheckListId = l.Id, Seq = ++seq, FrequencyId = f, EndDate = Next(Today, f), Description = p[0] };
			_tasks.Add(t);
			_checks.Add(NewCheck(t, ++_next));
		}
		return new() { Success = true, Message = $"Lijst {l.Name} aangemaakt" };
	}

	CL.ManageCheckListResponse ManageCheckList(User u, CL.ManageCheckListRequest q)
	{
		var l = _lists.FirstOrDefault(x => x.Id == q.CheckListId);
		if (l == null || !Mine(u, l.LocationId)) return new() { Success = false, Message = "Onbekende lijst" };
		if (string.IsNullOrWhiteSpace(q.Name)) return new() { Success = false, Message = "Vul een naam in" };
		l.Name = q.Name.Trim(); l.Description = q.Description;
		foreach (var c in _checks.Where(c => c.CheckListId == l.Id && c.SamenGesteldeCheckListId == 0)) { c.CheckListName = l.Name; c.Version++; }
		return new() { Success = true, Message = "Lijst opgeslagen" };
	}

	Sev.GetListItemSevResponse GetListItemSev(User u, Sev.GetListItemSevRequest q)
	{
		var l = ListOf(q.CheckListId);
		if (l == null || !Mine(u, l.LocationId)) return new() { Success = true, ListItemSevs = [] };
		return new()
		{
			Success = true,
			ListItemSevs = _tasks.Where(t => ListOf(t.CheckListId) == l).OrderBy(t => t.CheckListId).ThenBy(t => t.Seq).Select(t => new Sev.ListItemSev
			{
				Id = t.Id, LocationId = l.LocationId, FrequencyId = t.FrequencyId, CheckListId = t.CheckListId, ListItemId = t.ListItemId, SequenceNumber = t.Seq,
				EndDate = t.EndDate, IsActive = t.IsActive, Description = t.Description, CheckListName = NameOf(t.CheckListId), Frequency = Freq[Math.Clamp(t.FrequencyId, 0, 4)],
			}).ToArray(),
		};
	}

	ManageCheckResponse ManageCheck(User u, ManageCheckRequest q)
	{
		var t = _tasks.FirstOrDefault(x => x.Id == q.ListItemSevId);
		if (t == null || !Mine(u, ListOf(t.CheckListId).LocationId)) return new() { Success = false, Message = "Onbekende taak" };
		t.IsActive = q.Active;
		if (q.FrequencyId > 0) t.FrequencyId = q.FrequencyId;
		if (q.EndDateInterval != DateTime.MinValue) t.EndDate = q.EndDateInterval;
		var c = _checks.FirstOrDefault(x => !x.IsOneTime && x.BasedOnListItemSevId == t.Id && !x.Checked);
		if (c == null && t.IsActive) _checks.Add(NewCheck(t, ++_next));
		else if (c != null) { c.IsActive = t.IsActive; c.EndInterval = t.EndDate; c.Version++; }
		return new() { Success = true, Message = "Taak opgeslagen" };
	}

	PerformChecksResponse PerformChecks(User u, PerformChecksRequest q)
	{
		var changed = new List<int>();
		foreach (var c in q.Checks ?? [])
		{
			Check s;
			if (c.Id == 0)
			{
				s = new Check { Id = ++_next, IsOneTime = true, IsActive = true, EndInterval = c.EndInterval ?? Today, MelderNaam = string.IsNullOrEmpty(c.MelderNaam) ? u.FullName : c.MelderNaam };
				Normalize(s, c.CheckListId);
				if (!Mine(u, s.LocationId)) throw Denied();
				_checks.Add(s);
			}
			else
			{
				s = _checks.FirstOrDefault(x => x.Id == c.Id);
				if (s != null && !Mine(u, s.LocationId)) throw Denied();
				if (s == null || !c.Overwrite && c.Version < s.Version) { changed.Add(c.Id); continue; }
			}
			bool wasDone = s.Checked;
			s.BooleanValue = c.BooleanValue; s.Checked = c.Checked; s.Xcomment = c.Xcomment; s.PersoonId = c.PersoonId;
			if (!string.IsNullOrEmpty(c.Description)) s.Description = c.Description;
			if (s.IsOneTime)
			{
				s.IsCoupled = c.IsCoupled; s.BasedOnListItemSevId = c.IsCoupled ? c.BasedOnListItemSevId : 0;
				s.ListItemId = _tasks.FirstOrDefault(t => t.Id == s.BasedOnListItemSevId)?.ListItemId ?? 0;
				if (c.CheckListId != 0 && c.Id != 0) Normalize(s, c.CheckListId);
			}
			if (c.Foto is { Length: > 0 })
			{
				_docs.Remove(s.FotoDocumentId);
				_docs[s.FotoDocumentId = ++_next] = c.Foto;
				s.FotoIngevoegd = true;
			}
			s.Version++;
			if (s.Checked && !wasDone)
			{
				S.Done[s.Id] = (DateTime.Now, u.FullName);
				var t = _tasks.FirstOrDefault(x => !s.IsOneTime && x.Id == s.BasedOnListItemSevId && x.IsActive);
				if (t != null) { t.EndDate = Next(s.EndInterval ?? Today, t.FrequencyId); _checks.Add(NewCheck(t, ++_next)); }
			}
			else if (!s.Checked) S.Done.Remove(s.Id);
		}
		return new() { Success = changed.Count == 0, Message = changed.Count == 0 ? "Opgeslagen" : "Taak is gewijzigd op de server", ChecksChangedOnServer = changed.ToArray() };
	}

	ReportCheck[] Rows(User u, int listId, int location, DateTime start, DateTime end)
	{
		var l = ListOf(listId);
		if (l == null || l.LocationId != location || !Mine(u, location)) return [];
		return _checks.Where(c => c.CheckListId == l.Id).Select(c =>
		{
			var done = S.Done.TryGetValue(c.Id, out var d) && c.Checked;
			return (c, done, d, date: done ? d.When : c.EndInterval ?? DateTime.MinValue);
		})
		.Where(x => (x.done || x.c.IsActive) && x.date.Date >= start.Date && x.date.Date <= end.Date)
		.OrderBy(x => x.date).ThenBy(x => x.c.SequenceNumber)
		.Select(x => new ReportCheck
		{
			Id = x.c.Id, LocationId = x.c.LocationId, CheckListName = x.c.CheckListName, Description = x.c.Description, BooleanValue = x.c.BooleanValue,
			EndInterval = x.c.EndInterval, FotoDocumentId = x.c.FotoDocumentId, FotoIngevoegd = x.c.FotoIngevoegd, InputDate = x.done ? x.d.When : null,
			NickName = x.done ? x.d.By : null, SequenceNumber = x.c.SequenceNumber, Xcomment = x.c.Xcomment,
			Document = x.c.FotoIngevoegd ? $"foto-{x.c.FotoDocumentId}.jpg" : null,
			Action = x.c.IsOneTime ? (x.c.Checked ? "Melding afgehandeld" : "Melding open") : !x.done ? "Open" : x.c.BooleanValue == false ? "Vergeten" : "Afgerond",
		}).ToArray();
	}

	EmailReportChecksResponse EmailReportChecks(User u, EmailReportChecksRequest q)
	{
		var to = q.ToAddress?.Trim();
		if (string.IsNullOrEmpty(to) || !Email.IsMatch(to)) return new() { Success = false, Message = "Ongeldig e-mailadres" };
		var l = ListOf(q.CheckListId);
		if (l == null || !Mine(u, l.LocationId)) return new() { Success = false, Message = "Onbekende lijst" };
		var rows = Rows(u, q.CheckListId, q.LocationId, q.StartDate, q.EndDate);
		var b = new StringBuilder($"Rapportage {l.Name} - {LocationName(l.LocationId)}\r\nPeriode: {q.StartDate:dd-MM-yyyy} t/m {q.EndDate:dd-MM-yyyy}\r\nAangevraagd door: {u.FullName}\r\n\r\n");
		b.Append("Datum | Lijst | Taak | Resultaat | Uitgevoerd door | Opmerking\r\n");
		foreach (var r in rows)
			b.Append($"{r.InputDate ?? r.EndInterval:dd-MM-yyyy} | {r.CheckListName} | {r.Description} | {r.Action} | {r.NickName} | {r.Xcomment}\r\n");
		b.Append($"\r\n{rows.Length} regel(s)\r\n");
		Mail("rapportage", to, $"Rapportage {l.Name} {q.StartDate:dd-MM-yyyy} t/m {q.EndDate:dd-MM-yyyy}", b.ToString());
		return new() { Success = true, Message = "Rapportage verzonden naar " + to };
	}

	InlogAanvragenResponse InlogAanvragen(InlogAanvragenRequest q)
	{
		var fields = new (string, string)[]
		{
			("Bedrijfsnaam", q.Bedrijfsnaam), ("Contactpersoon", q.Contactpersoon), ("Straat", q.Straat), ("Huisnummer", q.Huisnummer), ("Postcode", q.Postcode),
			("Plaats", q.Plaats), ("Telefoonnummer", q.Telefoonnummer), ("E-mailadres", q.EmailAdres), ("Type bedrijf", q.TypeBedrijf),
		};
		var missing = fields.Where(f => string.IsNullOrWhiteSpace(f.Item2) && f.Item1 != "Type bedrijf").Select(f => f.Item1).ToList();
		if (missing.Count > 0) return new() { Success = false, Message = "Niet ingevuld: " + string.Join(", ", missing) };
		if (!Email.IsMatch(q.EmailAdres.Trim())) return new() { Success = false, Message = "Ongeldig e-mailadres" };
		var body = string.Concat(fields.Select(f => $"{f.Item1}: {f.Item2}\r\n")) + $"Sector: {q.Sector}\r\nNieuwsbrief: {(q.Nieuwsbrief ? "Ja" : "Nee")}\r\n";
		Mail("inlogaanvraag", "aanvragen@mobile-ws.example", "Inlog aanvragen: " + q.Bedrijfsnaam, body, q.EmailAdres.Trim());
		return new() { Success = true, Message = "Uw aanvraag is verzonden. U ontvangt uw inloggegevens per e-mail." };
	}

	void Mail(string kind, string to, string subject, string body, string replyTo = null)
	{
		Directory.CreateDirectory(Outbox);
		var head = $"From: MobileService <noreply@mobile-ws.example>\r\nTo: {to}\r\n" + (replyTo != null ? $"Reply-To: {replyTo}\r\n" : "") +
			$"Date: {DateTime.UtcNow:R}\r\nSubject: {subject}\r\nContent-Type: text/plain; charset=utf-8\r\n\r\n";
		File.WriteAllText(Path.Combine(Outbox, $"{DateTime.Now:yyyyMMdd-HHmmss}-{++_mails:D3}-{kind}.eml"), head + body);
	}

	GetCheckImageResult GetCheckImage(User u, GetCheckImageRequest q)
	{
		var c = _checks.FirstOrDefault(x => x.Id == q.CheckId);
		if (c != null && !Mine(u, c.LocationId)) throw Denied();
		return new() { DocumentId = q.DocumentId, ImageData = c?.FotoDocumentId == q.DocumentId && _docs.TryGetValue(q.DocumentId, out var b) ? b : null };
	}

	DeleteCheckImageResult DeleteCheckImage(User u, DeleteCheckImageRequest q)
	{
		var c = _checks.FirstOrDefault(x => x.Id == q.CheckId);
		if (c != null && !Mine(u, c.LocationId)) throw Denied();
		if (c == null || c.FotoDocumentId != q.DocumentId || !_docs.Remove(q.DocumentId)) return new() { Succes = false };
		c.FotoDocumentId = 0; c.FotoIngevoegd = false; c.Version++;
		return new() { Succes = true };
	}
}
