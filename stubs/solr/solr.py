#!/usr/bin/env python3
"""Stand-in for an Apache Solr server (not available here), Python 3 standard library only.

Usage: python3 solr.py PORT [DATA_FILE]

Listens on 127.0.0.1:PORT. Paths /solr/<core>/<handler> and /<core>/<handler> (a missing core is
"collection1"); handlers:
  select  q (field:value, field:(value), field:"phrase", * and ? wildcards, *:*, OR / AND / NOT,
          -clause, parentheses), fq (repeatable), start, rows, sort ("field asc, other desc"),
          group=true&group.field, hl=true&hl.fl&hl.simple.pre/post; answers Solr's JSON.
  update  a JSON list of documents, or commands {"add":{"doc":..}}, {"delete":{"id":..} | [ids] |
          {"query":..}}, {"commit":{}}, {"optimize":{}}, {"rollback":{}}; atomic updates with
          {"set":v}, {"add":v}, {"remove":v}, {"inc":n}; ?commit=true commits too.
Documents are kept in memory per core; searches see them after a commit. The unique key of a
document is its first field of: id, Id, UID. With DATA_FILE the committed documents are saved to
and loaded from that JSON file.
"""
import copy
import fnmatch
import json
import os
import re
import sys
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qsl, urlsplit

KEYS = ("id", "Id", "UID")
lock = threading.Lock()
committed = {}  # core -> {key: doc}, what searches see
working = {}    # core -> {key: doc}, with the changes not yet committed
data_file = None


def key_of(doc):
    for k in KEYS:
        if k in doc:
            v = doc[k]
            return str(v[0] if isinstance(v, list) else v)
    raise ValueError("document has no unique key field (%s)" % ", ".join(KEYS))


def save():
    if data_file:
        with open(data_file, "w") as f:
            json.dump(committed, f)


# ---------- query parsing ----------

TOKEN = re.compile(r'\s+|(\(|\)|"(?:\\.|[^"\\])*"|(?:\\.|\[[^\]]*\]|[^\s()"])+)')


def tokenize(text):
    tokens, pos = [], 0
    while pos < len(text):
        m = TOKEN.match(text, pos)
        if not m or m.end() == pos:
            tokens.append(text[pos])
            pos += 1
            continue
        if m.group(1):
            tokens.append(m.group(1))
        pos = m.end()
    return tokens


class Parser:
    def __init__(self, text):
        self.tokens = tokenize(text)
        self.i = 0

    def peek(self):
        return self.tokens[self.i] if self.i < len(self.tokens) else None

    def take(self):
        tok = self.peek()
        self.i += 1
        return tok

    def parse(self, field=None):
        node = self.expr(field)
        return node if node else ("all",)

    def expr(self, field):
        """Clauses joined by OR (also the default between clauses) and AND; AND binds tighter."""
        groups, op = [], "OR"
        while self.peek() not in (None, ")"):
            tok = self.peek()
            if tok in ("OR", "||", "AND", "&&"):
                op = "AND" if tok in ("AND", "&&") else "OR"
                self.take()
                continue
            node = self.unary(field)
            if op == "AND" and groups:
                groups[-1].append(node)
            else:
                groups.append([node])
            op = "OR"
        if not groups:
            return None
        return ("or", [("and", g) for g in groups])

    def unary(self, field):
        tok = self.peek()
        if tok in ("NOT", "!"):
            self.take()
            return ("not", self.unary(field))
        if tok.startswith("-") and len(tok) > 1:
            self.tokens[self.i] = tok[1:]
            return ("not", self.unary(field))
        if tok.startswith("+") and len(tok) > 1:
            self.tokens[self.i] = tok[1:]
        return self.primary(field)

    def primary(self, field):
        tok = self.take()
        if tok == "(":
            node = self.expr(field)
            if self.peek() == ")":
                self.take()
            return node or ("all",)
        m = re.match(r'^((?:\\.|[^:\\])+):(.*)$', tok, re.S)
        if m and not tok.startswith('"'):
            name, rest = unescape(m.group(1)), m.group(2)
            if rest == "":
                nxt = self.peek()
                if nxt == "(":
                    self.take()
                    node = self.expr(name)
                    if self.peek() == ")":
                        self.take()
                    return node or ("all",)
                if nxt is not None and nxt.startswith('"'):
                    return ("term", name, self.take())
                return ("term", name, "")
            return ("term", name, rest)
        return ("term", field or "*", tok)


def unescape(s):
    return re.sub(r"\\(.)", r"\1", s)


def as_list(v):
    return v if isinstance(v, list) else [v]


def text(v):
    if isinstance(v, bool):
        return "true" if v else "false"
    return str(v)


def term_pattern(value):
    """Returns (regex, plain text) for a term value: a phrase, a wildcard pattern or a plain word."""
    if value.startswith('"') and value.endswith('"') and len(value) >= 2:
        plain = unescape(value[1:-1])
        return re.compile(re.escape(plain) + r"\Z", re.I | re.S), plain
    parts = re.findall(r"\\.|\*|\?|[^\\*?]+", value)
    rx, plain = "", ""
    for p in parts:
        if p == "*":
            rx += ".*"
        elif p == "?":
            rx += "."
        else:
            s = unescape(p)
            rx += re.escape(s)
            plain += s
    return re.compile(rx + r"\Z", re.I | re.S), plain


def matches(node, doc):
    kind = node[0]
    if kind == "all":
        return True
    if kind == "or":
        return any(matches(n, doc) for n in node[1])
    if kind == "and":
        return all(matches(n, doc) for n in node[1])
    if kind == "not":
        return not matches(node[1], doc)
    _, field, value = node
    if field == "*" and value == "*":
        return True
    if value.startswith("[") and value.endswith("]"):
        return in_range(doc.get(field), value)
    if value == "*":
        return field in doc
    rx, _ = term_pattern(value)
    fields = doc.keys() if field == "*" else [field]
    return any(rx.match(text(v)) for f in fields if f in doc for v in as_list(doc[f]))


def in_range(values, value):
    low, _, high = value[1:-1].partition(" TO ")
    for v in as_list(values) if values is not None else []:
        if (low.strip() == "*" or compare(v, unescape(low.strip())) >= 0) and \
           (high.strip() == "*" or compare(v, unescape(high.strip())) <= 0):
            return True
    return False


def compare(a, b):
    try:
        x, y = float(a), float(b)
    except (TypeError, ValueError):
        x, y = text(a), text(b)
    return (x > y) - (x < y)


def terms_of(node, out):
    if node[0] in ("or", "and"):
        for n in node[1]:
            terms_of(n, out)
    elif node[0] == "term":
        out.append((node[1], node[2]))
    return out


# ---------- handlers ----------

def select(core, params):
    q = params.get("q", ["*:*"])[-1].strip() or "*:*"
    query = Parser(q).parse()
    filters = [Parser(fq).parse() for fq in params.get("fq", []) if fq.strip()]
    with lock:
        docs = [d for d in committed.get(core, {}).values()
                if matches(query, d) and all(matches(f, d) for f in filters)]
    for spec in reversed([s.strip() for s in params.get("sort", [""])[-1].split(",") if s.strip()]):
        name, _, order = spec.partition(" ")
        present = [d for d in docs if name in d]
        missing = [d for d in docs if name not in d]
        present.sort(key=lambda d: sort_key(as_list(d[name])[0]), reverse=order.strip().lower() == "desc")
        docs = present + missing
    start = int(params.get("start", ["0"])[-1] or 0)
    rows = int(params.get("rows", ["10"])[-1] or 10)
    header = {"status": 0, "QTime": 0, "params": {k: v[-1] for k, v in params.items()}}
    if params.get("group", ["false"])[-1] == "true":
        field = params.get("group.field", [""])[-1]
        groups = {}
        for d in docs:
            value = as_list(d.get(field, [None]))[0]
            groups.setdefault(text(value) if value is not None else None, (value, []))[1].append(d)
        limit = int(params.get("group.limit", ["1"])[-1])
        result = {"responseHeader": header, "grouped": {field: {"matches": len(docs), "groups": [
            {"groupValue": value, "doclist": {"numFound": len(members), "start": 0, "docs": members[:limit]}}
            for value, members in list(groups.values())[start:start + rows]]}}}
        return result
    page = docs[start:start + rows]
    result = {"responseHeader": header, "response": {"numFound": len(docs), "start": start, "docs": page}}
    if params.get("hl", ["false"])[-1] == "true":
        result["highlighting"] = highlight(page, query, params)
    return result


def sort_key(v):
    try:
        return (0, float(v), "")
    except (TypeError, ValueError):
        return (1, 0.0, text(v).lower())


def highlight(docs, query, params):
    names = [n.strip() for n in params.get("hl.fl", [""])[-1].split(",") if n.strip()]
    pre = params.get("hl.simple.pre", ["<em>"])[-1]
    post = params.get("hl.simple.post", ["</em>"])[-1]
    terms = terms_of(query, [])
    out = {}
    for d in docs:
        entry = {}
        for name in names or d.keys():
            for field, value in terms:
                if field not in (name, "*") or name not in d:
                    continue
                rx, plain = term_pattern(value)
                if not plain:
                    continue
                snippets = [re.sub(re.escape(plain), lambda m: pre + m.group(0) + post, text(v), flags=re.I)
                            for v in as_list(d[name]) if rx.match(text(v))]
                if snippets:
                    entry[name] = snippets
        out[key_of(d)] = entry
    return out


def pairs_hook(pairs):
    """Keeps repeated command keys ({"add":..,"add":..}) as a list of (name, value)."""
    return {"__pairs__": pairs}


def plain(value):
    if isinstance(value, dict) and "__pairs__" in value:
        return {k: plain(v) for k, v in value["__pairs__"]}
    if isinstance(value, list):
        return [plain(v) for v in value]
    return value


def add(core, doc):
    doc = plain(doc)
    docs = working.setdefault(core, {})
    key = key_of(doc)
    atomic = any(isinstance(v, dict) and set(v) & {"set", "add", "remove", "inc"} for v in doc.values())
    if not atomic:
        docs[key] = doc
        return
    current = docs.get(key, {})
    for name, v in doc.items():
        if not isinstance(v, dict):
            current[name] = v
            continue
        for op, arg in v.items():
            if op == "set":
                if arg is None:
                    current.pop(name, None)
                else:
                    current[name] = arg
            elif op == "add":
                current[name] = as_list(current.get(name, [])) + as_list(arg)
            elif op == "remove":
                current[name] = [x for x in as_list(current.get(name, [])) if x not in as_list(arg)]
            elif op == "inc":
                current[name] = (current.get(name) or 0) + arg
    docs[key] = current


def delete(core, arg):
    arg = plain(arg)
    docs = working.setdefault(core, {})
    for item in as_list(arg):
        if isinstance(item, dict) and "query" in item:
            query = Parser(item["query"]).parse()
            for key in [k for k, d in docs.items() if matches(query, d)]:
                del docs[key]
        else:
            docs.pop(text(item["id"] if isinstance(item, dict) else item), None)


def update(core, body, params):
    message = json.loads(body or "{}", object_pairs_hook=pairs_hook)
    with lock:
        if isinstance(message, list):
            for doc in message:
                add(core, doc)
        else:
            for name, arg in message["__pairs__"]:
                if name == "add":
                    add(core, plain(arg)["doc"])
                elif name == "delete":
                    delete(core, arg)
                elif name == "commit" or name == "optimize":
                    commit(core)
                elif name == "rollback":
                    working[core] = copy.deepcopy(committed.get(core, {}))
                else:
                    raise ValueError("unknown update command " + name)
        if params.get("commit", ["false"])[-1] == "true":
            commit(core)
    return {"responseHeader": {"status": 0, "QTime": 0}}


def commit(core):
    committed[core] = copy.deepcopy(working.get(core, {}))
    save()


class Handler(BaseHTTPRequestHandler):
    def route(self, body):
        url = urlsplit(self.path)
        parts = [p for p in url.path.split("/") if p]
        if parts and parts[0] == "solr":
            parts = parts[1:]
        # a form body holds parameters, unless it is a JSON update sent with the form content type
        self.form = self.form and not body.lstrip().startswith(("{", "["))
        params = {}
        for source in (url.query, body if self.form else ""):
            for k, v in parse_qsl(source, keep_blank_values=True):
                params.setdefault(k, []).append(v)
        if parts and parts[-1] == "json" and len(parts) > 1 and parts[-2] == "update":
            parts = parts[:-1]
        if not parts or parts[-1] not in ("select", "update"):
            return 404, {"responseHeader": {"status": 404}, "error": {"msg": "no handler for " + url.path, "code": 404}}
        core = parts[-2] if len(parts) > 1 else "collection1"
        if parts[-1] == "select":
            return 200, select(core, params)
        return 200, update(core, "" if self.form else body, params)

    def answer(self, body):
        try:
            status, result = self.route(body)
        except Exception as ex:  # a bad request gets Solr's error form
            status, result = 400, {"responseHeader": {"status": 400}, "error": {"msg": str(ex), "code": 400}}
        data = json.dumps(result).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json; charset=UTF-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        self.form = False
        self.answer("")

    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        body = self.rfile.read(length).decode("utf-8") if length else ""
        self.form = "x-www-form-urlencoded" in (self.headers.get("Content-Type") or "")
        self.answer(body)

    def log_message(self, *args):
        pass


def main():
    global data_file
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8983
    data_file = sys.argv[2] if len(sys.argv) > 2 else None
    if data_file and os.path.exists(data_file):
        with open(data_file) as f:
            committed.update(json.load(f))
        working.update(copy.deepcopy(committed))
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()


if __name__ == "__main__":
    main()
