#!/usr/bin/env python3
"""Lays out the CalriTix data folders on this machine (run as root; sqlite3 must be installed).

<root> = /usr/share/SysavelDB (ClsDB.GetSysavelRoot under Mono). NetworkPath and UserPath of
settings.txt point at /srv/CalriTix/Network and /srv/CalriTix/User. Existing folders are replaced.
"""
import os, shutil, subprocess, zipfile

HERE = os.path.dirname(os.path.abspath(__file__))
ROOT = '/usr/share/SysavelDB'
NET = '/srv/CalriTix/Network'
USER_PATH = '/srv/CalriTix/User'
USER, USER_NAME = 'user01', '山田太郎'
KYOKA = ('MATH', 'SCIENCE')
ES = os.path.join(ROOT, 'SysavelES')

CATEGORY = {
    'question': [('小1', [('たしざん', ['たしざん(1)', 'たしざん(2)']), ('ひきざん', ['ひきざん(1)'])]),
                 ('小2', [('かけ算', ['かけ算(1)'])])],
    'print': [('小1', [('たしざん', [])]), ('小2', [])],
}


def sql(db, *files, text=''):
    script = ''.join(open(os.path.join(HERE, f), encoding='utf-8').read() for f in files) + text
    subprocess.run(['sqlite3', db], input=script.encode('utf-8'), check=True)


def docx(path, *sections):
    """A .docx whose sections hold the given paragraphs (a section break ends each but the last)."""
    body = ''
    for i, paras in enumerate(sections):
        for j, p in enumerate(paras):
            brk = '<w:pPr><w:sectPr/></w:pPr>' if j == len(paras) - 1 and i < len(sections) - 1 else ''
            body += '<w:p>%s<w:r><w:t>%s</w:t></w:r></w:p>' % (brk, p)
    w = 'http://schemas.openxmlformats.org/wordprocessingml/2006/main'
    with zipfile.ZipFile(path, 'w') as z:
        z.writestr('[Content_Types].xml', '<?xml version="1.0" encoding="UTF-8"?><Types xmlns="http://schemas.openxmlformats.org/package/2006/content-types"><Default Extension="rels" ContentType="application/vnd.openxmlformats-package.relationships+xml"/><Default Extension="xml" ContentType="application/xml"/><Override PartName="/word/document.xml" ContentType="application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml"/></Types>')
        z.writestr('_rels/.rels', '<?xml version="1.0" encoding="UTF-8"?><Relationships xmlns="http://schemas.openxmlformats.org/package/2006/relationships"><Relationship Id="rId1" Type="http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument" Target="word/document.xml"/></Relationships>')
        z.writestr('word/document.xml', '<?xml version="1.0" encoding="UTF-8"?><w:document xmlns:w="%s"><w:body>%s<w:sectPr/></w:body></w:document>' % (w, body))


def category_xml(path, tree):
    def nodes(items, tag, depth):
        out = ''
        for n, (text, children) in enumerate(items, 1):
            t = '%s%02d' % (tag + '-' if tag else '', n)
            kids = children if isinstance(children, list) else []
            if kids and isinstance(kids[0], str):
                kids = [(k, []) for k in kids]
            inner = nodes(kids, t, depth + 1)
            out += '<Node Text="%s" Tag="%s"%s' % (text, t, '>%s</Node>' % inner if inner else '/>')
        return out
    with open(path, 'w', encoding='utf-8') as f:
        f.write('<?xml version="1.0" encoding="utf-8"?><Category Text="カテゴリ" Tag="0">%s</Category>' % nodes(tree, '', 0))


def sjis(path, lines):
    with open(path, 'w', encoding='shift_jis', newline='\r\n') as f:
        f.write(''.join(l + '\n' for l in lines))


def main():
    for d in (ROOT, NET, USER_PATH):
        shutil.rmtree(d, ignore_errors=True)
    os.makedirs(os.path.join(ES, 'TEMP', 'BACK'))
    settings = ['UserID＝' + USER, 'UserName＝' + USER_NAME, 'UserPath＝' + USER_PATH, 'NetworkPath＝' + NET,
                'LocalPath＝' + ROOT, 'CurrentKyoka＝MATH', 'InstallKyoka＝MATH,SCIENCE',
                'PrintTemplate_M＝標準', 'PrintTemplate_S＝標準']
    sjis(os.path.join(ES, 'settings.txt'), settings)
    sjis(os.path.join(ES, USER + '.txt'), settings)
    sjis(os.path.join(ES, 'Users.txt'), [USER + '|' + USER_NAME])
    sql(os.path.join(ES, 'Configure.sdf'), 'configure.sql')
    net_es = os.path.join(NET, 'SysavelDB', 'SysavelES')
    for k in KYOKA:
        kd = os.path.join(ES, k)
        os.makedirs(os.path.join(kd, 'Current'))
        repo = os.path.join(kd, 'Repository.sdf')
        extra = "UPDATE property_types SET name = '単元名' WHERE id = 1017;" if k == 'SCIENCE' else ''
        sql(repo, 'repository.sql', 'seed.sql', text=extra)
        ids = subprocess.run(['sqlite3', repo, 'SELECT id FROM property_types ORDER BY id'],
                             capture_output=True, check=True, text=True).stdout.split()
        grid = ('CREATE TABLE GridTbl (id int NOT NULL, title nvarchar(100), category_code nvarchar(100), '
                'my_flg nvarchar(50), filename nvarchar(200), created datetime, modified datetime, '
                + ', '.join('K%s nvarchar(300)' % i for i in ids) + ');')
        sql(repo, text=grid + "UPDATE names SET path = replace(path, '{K}', '%s');"
            "UPDATE templates SET path = replace(path, '{K}', '%s');" % (k, k))
        # the user's own copy holds no provided rows: same tables, empty
        empty = os.path.join(ES, 'empty.sdf')
        sql(empty, 'repository.sql', text=grid)
        for folder in ('templates', 'names', os.path.join(USER, 'templates'), os.path.join(USER, 'names')):
            os.makedirs(os.path.join(kd, folder), exist_ok=True)
        shutil.copy(repo, os.path.join(kd, 'Current', 'Repository.sdf'))
        shutil.copy(empty, os.path.join(kd, USER, 'Repository.sdf'))
        # sections: 問題, (SCIENCE: 解説,) 解答
        docx(os.path.join(kd, 'templates', '問題テンプレート.docx'),
             *([['問題'], ['解説'], ['解答']] if k == 'SCIENCE' else [['問題'], ['解答']]))
        docx(os.path.join(kd, 'templates', '標準.docx'), ['プリント'])
        docx(os.path.join(kd, 'names', '解答.docx'), ['解答'])
        category_xml(os.path.join(kd, 'question_category.xml'), CATEGORY['question'])
        category_xml(os.path.join(kd, 'print_category.xml'), CATEGORY['print'])
        # the provided data on the network folder, and the user's own folders
        for sub in ('DB', 'Data', k + '_問題', k + '_プリント', k + '_画像集'):
            os.makedirs(os.path.join(net_es, k, sub))
        shutil.move(empty, os.path.join(net_es, k, 'DB', 'Repository.sdf'))
        for sub in ('templates', 'names'):
            os.makedirs(os.path.join(net_es, k, 'DB', sub))
        os.makedirs(os.path.join(net_es, k, 'Data', k + '_問題', 'MyData'))
        os.makedirs(os.path.join(net_es, k, 'Data', k + '_マイプリント'))
        for sub in (os.path.join(k + '_問題', 'MyData'), k + '_マイプリント'):
            os.makedirs(os.path.join(USER_PATH, 'SysavelDB', USER, k, sub))
    # the provided system data: a copy of <root> in the network folder (Form_SystemFukyu restores <root> from it)
    shutil.copytree(ROOT, os.path.join(NET, 'SysavelDB'), dirs_exist_ok=True)


if __name__ == '__main__':
    main()
