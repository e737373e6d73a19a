"""Stand-in for the vendor's data server (AppDefinesBase.clistServerUrl), which can't be reached
from here. server.py hands it the form posts for that host; both answers are computed from the
companies in HOST/companies.csv (UTF-8, one company a row, columns in COLUMNS; the paths and the
shown fields are joined by "|").

api/get_company_info_count (site, conditions_1 and conditions_2 as lines `- "A/B"`, the tree paths
the user ticked): a company counts when it is of the site, one of its paths lies at or under one
of conditions_1 and, when conditions_2 names any, at or under one of those. The answer is the JSON
CompanyInfoCountGetter reads: count; fax, email and web, the companies that have the field at all;
and pure_tel ... pure_web, those whose site itself shows it.

api/get_enhance_data (CompanyDataList=<CompanyDataList><CompanyData><Tel>...</Tel></CompanyData>...):
one {"tel","fax","web","email"} object for each asked number that the file knows, else "Nothing".
"""
import csv
import json
import os
import re
import urllib.parse

COLUMNS = ("site", "paths", "tel", "address", "fax", "email", "web", "shown")


def under(paths, conditions):
    return any(p == c or p.startswith(c + "/") for p in paths for c in conditions)


def answer(folder, path, body):
    """The answer to a form post to path, or None where path is no API or folder has no data."""
    data = os.path.join(folder, "companies.csv")
    if not os.path.isfile(data):
        return None
    with open(data, encoding="utf-8", newline="") as f:
        companies = [dict(zip(COLUMNS, row)) for row in csv.reader(f) if len(row) == len(COLUMNS)]
    for c in companies:
        c["paths"] = c["paths"].split("|")
        c["shown"] = c["shown"].split("|")
    form = {k: v[0] for k, v in urllib.parse.parse_qs(body or "", keep_blank_values=True).items()}
    if path == "/api/get_company_info_count":
        conditions = [re.findall(r'^- "(.*)"$', form.get(k, ""), re.M) for k in ("conditions_1", "conditions_2")]
        hits = [c for c in companies if c["site"] == form.get("site") and under(c["paths"], conditions[0])
                and (not conditions[1] or under(c["paths"], conditions[1]))]
        counts = {"count": len(hits)}
        for field in ("fax", "email", "web"):
            counts[field] = sum(1 for c in hits if c[field])
        for field in ("tel", "address", "fax", "email", "web"):
            counts["pure_" + field] = sum(1 for c in hits if c[field] and field in c["shown"])
        return json.dumps(counts)
    if path == "/api/get_enhance_data":
        tels = re.findall(r"<Tel>(.*?)</Tel>", form.get("CompanyDataList", ""))
        found = [{"tel": c["tel"], "fax": c["fax"], "web": c["web"], "email": c["email"]}
                 for t in tels for c in companies if c["tel"] == t]
        return json.dumps(found, ensure_ascii=False, separators=(",", ":")) if found else "Nothing"
    return None
