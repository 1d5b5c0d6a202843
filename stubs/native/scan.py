#!/usr/bin/env python3
"""Collects every [DllImport] of the C# sources: dll, entry point, return type, parameters.
Used by gen.py; run alone it prints one line per import (for checking)."""
import os, re, sys

ROOT = os.path.abspath(os.path.join(os.path.dirname(__file__), '..', '..'))

ATTR_RE = re.compile(r'\[\s*DllImport\s*\((?P<args>[^\]]*)\)\s*\]')
HEAD_RE = re.compile(r'(?P<attrs>(\s*\[(?:[^\[\]]|\[\])+\])*)\s*(?P<mods>(?:(?:public|private|internal|protected|static|extern|unsafe|new)\s+)+)'
                     r'(?P<ret>[\w\.\[\]<>]+)\s+(?P<name>\w+)\s*\(', re.S)


class Decl(object):
    def __init__(self, head, params):
        self.head, self.params = head, params

    def group(self, k):
        return self.params if k == 'params' else self.head.group(k)


def match_decl(text, pos):
    h = HEAD_RE.match(text, pos)
    if not h:
        return None
    depth, i = 1, h.end()
    while depth:
        depth += {'(': 1, ')': -1}.get(text[i], 0)
        i += 1
    return Decl(h, text[h.end():i - 1])


def strip_comments(text):
    text = re.sub(r'/\*.*?\*/', ' ', text, flags=re.S)
    return re.sub(r'//[^\n]*', '', text)


def split_params(s):
    out, depth, cur = [], 0, ''
    for ch in s:
        if ch in '[(<':
            depth += 1
        elif ch in '])>':
            depth -= 1
        if ch == ',' and depth == 0:
            out.append(cur)
            cur = ''
        else:
            cur += ch
    if cur.strip():
        out.append(cur)
    return [p.strip() for p in out]


def parse_param(p):
    attrs = ' '.join(re.findall(r'\[(?:[^\[\]]|\[\])+\]', p))
    rest = re.sub(r'^\s*(\[(?:[^\[\]]|\[\])+\]\s*)*', ' ', p).split()
    mod = ''
    if rest and rest[0] in ('ref', 'out', 'in', 'params'):
        mod = rest.pop(0)
    typ, name = rest[0], rest[1] if len(rest) > 1 else ''
    return {'mod': mod, 'type': typ, 'name': name, 'attrs': attrs}


def scan(dirs=None):
    imports = []
    dirs = dirs or [d for d in sorted(os.listdir(ROOT)) if d[:1] == '0'] + ['stubs']
    for d in dirs:
        for base, _, files in os.walk(os.path.join(ROOT, d)):
            if '/bin' in base or '/obj' in base:
                continue
            for f in sorted(files):
                if not f.endswith('.cs'):
                    continue
                path = os.path.join(base, f)
                text = strip_comments(open(path, encoding='utf-8-sig', errors='replace').read())
                for m in ATTR_RE.finditer(text):
                    args = m.group('args')
                    dll = re.match(r'\s*"([^"]+)"', args).group(1)
                    ep = re.search(r'EntryPoint\s*=\s*"([^"]+)"', args)
                    cs = re.search(r'CharSet\s*=\s*CharSet\.(\w+)', args)
                    d2 = match_decl(text, m.end())
                    if not d2:
                        print('unparsed after', path, text[m.end():m.end() + 80], file=sys.stderr)
                        continue
                    imports.append({
                        'file': os.path.relpath(path, ROOT), 'dll': dll,
                        'entry': ep.group(1) if ep else d2.group('name'), 'csname': d2.group('name'),
                        'charset': cs.group(1) if cs else 'Ansi', 'retattrs': d2.group('attrs') or '',
                        'ret': d2.group('ret'), 'params': [parse_param(p) for p in split_params(d2.group('params'))],
                        'pos': m.end()})
    return imports


if __name__ == '__main__':
    for i in scan():
        ps = ', '.join(('%s %s %s %s' % (p['attrs'], p['mod'], p['type'], p['name'])).strip() for p in i['params'])
        print('%s\t%s\t%s%s %s(%s)' % (i['dll'], i['entry'], i['retattrs'].strip() + ' ' if i['retattrs'].strip() else '', i['ret'], i['csname'], ps))
