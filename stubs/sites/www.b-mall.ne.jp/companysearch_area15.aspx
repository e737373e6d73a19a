<tr id="ctl04_TodouhukenRow"><td><strong>VŠƒŒ§</strong><ul></ul></td></tr>
